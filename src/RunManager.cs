/*
 * Tracks the playback position on the timeline and the play, pause or stop state. Commands that
 * move the position record the target through registerMotion, and update applies it on its next
 * call. Otherwise, while playing, update advances the position by the wall-clock time since the
 * previous call. The limits come from the static Parameters fields: the visible window in
 * PlayDisplayed mode and absoluteStart to durationMax in PlayAll. Leaving those limits stops
 * playback and rewinds.
 */
using System;

namespace cyteVik
{
    class RunManager
    {
        //////////////////////////////////////////////////////////////////////////
        // variables globales
        private HiPerfCounter hpc;
        internal HiPerfCounter Hpc
        {
            get { return hpc; }
            set { hpc = value; }
        }

        private bool runnerModeUpdated;
        /// <summary>
        /// Reading the flag also clears it, so each mode change is reported to only one reader.
        /// </summary>
        public bool RunnerModeUpdated
        {
            get
            {
                bool b = runnerModeUpdated;
                runnerModeUpdated = false;
                return b;
            }
        }

        // variables
        private bool motionRegistered;
        public bool MotionRegistered { get { return motionRegistered; } }

        // la valeur du déplacement souhaité
        private TimeSpan motionValue;

        internal enum ePlayMode { PlayNone, PlayAll, PlayDisplayed }; 
        private ePlayMode playMode;
        internal ePlayMode PlayMode { get { return playMode; } set { playMode = value; } }

        internal enum eRunnerMode { RunnerNone, RunnerPlay, RunnerPause, RunnerStop };
        private eRunnerMode runnerMode;
        internal eRunnerMode RunnerMode { get { return runnerMode; } }

        private TimeSpan currentRunner;           // la seconde courante, à mettre à jour en fonction du hpc et du temps d'action
        public TimeSpan CurrentRunner            // la seconde courante, à mettre à jour en fonction du hpc et du temps d'action
        {
            get { return currentRunner; }
            set { currentRunner = value; }
        }

        private DateTime previousUpdate = DateTime.MinValue;


        ////////////////////////////////////////////////////////////////////////
        // procedures

        internal RunManager()
        {
            Reset();

            // A missing performance counter is tolerated: Hpc is then null and users of it must
            // check.
            try
            {
                hpc = new HiPerfCounter();
            }
            catch (Exception)
            {
                hpc = null;
            }
        }

        internal void Reset()
        {
            playMode = ePlayMode.PlayAll;
            currentRunner = TimeSpan.Zero;
            runnerMode = eRunnerMode.RunnerStop;
            runnerModeUpdated = true;
            // The next update jumps to motionValue instead of advancing from elapsed time.
            motionRegistered = true;// force le déplacement à l'endroit du motionValue
        }

        internal void stop()
        {
            if (runnerMode != eRunnerMode.RunnerStop)
            {
                runnerMode = eRunnerMode.RunnerStop;
                runnerModeUpdated = true;
            }
            // restart runs even when already stopped, so stop always sends the position back to
            // the start of the current range.
            restart();
        }

        internal void pause()
        {
            if (runnerMode != eRunnerMode.RunnerPause)
            {
                runnerMode = eRunnerMode.RunnerPause;
                runnerModeUpdated = true;
            }
        }

        internal void play()
        {
            if (runnerMode != eRunnerMode.RunnerPlay)
            {
                // update runs before the mode becomes Play, so time spent paused or stopped is not
                // added. In a non-Play mode update only applies a pending move and refreshes
                // previousUpdate.
                update();
                runnerMode = eRunnerMode.RunnerPlay;
                runnerModeUpdated = true;
            }
        }

        internal void rewind()
        {
            switch (playMode)
            {
                case ePlayMode.PlayDisplayed:
                    // The step is one tenth of the visible window, rounded: a 10 s to 30 s window
                    // gives 2 s. From 11 s the candidate 9 s is not past visuStart, so the
                    // position clamps to 10 s.
                    TimeSpan affTime = TimeSpan.FromTicks((long)(0.5 + Parameters.visuStop.Subtract(Parameters.visuStart).Ticks / 10d));
                    TimeSpan candidate = currentRunner.Subtract(affTime);
                    if(candidate.CompareTo(Parameters.visuStart) > 0) currentRunner = candidate;
                    else currentRunner = Parameters.visuStart;
                break;
                case ePlayMode.PlayAll:
                    TimeSpan audioTime = TimeSpan.FromTicks((long)(0.5 + (Parameters.durationMax.Subtract(Parameters.absoluteStart)).Ticks / 10d));
                    TimeSpan candidate2 = currentRunner.Subtract(audioTime);
                    if (candidate2.CompareTo(Parameters.absoluteStart) > 0) currentRunner = candidate2;
                    else currentRunner = Parameters.absoluteStart;
                break;
            }

            // In PlayNone neither case runs and the current position is re-registered unchanged.
            registerMotion(currentRunner);
        }

        internal void fastForward()
        {
            switch (playMode)
            {
                case ePlayMode.PlayDisplayed:
                    TimeSpan affTime = TimeSpan.FromTicks((long)(0.5 + Parameters.visuStop.Subtract(Parameters.visuStart).Ticks / 10d));
                    TimeSpan candidate = currentRunner.Add(affTime);
                    if (candidate.CompareTo(Parameters.visuStop) < 0) currentRunner = candidate;
                    else currentRunner = Parameters.visuStop;
                break;
                case ePlayMode.PlayAll:
                    TimeSpan audioTime = TimeSpan.FromTicks((long)(0.5 + (Parameters.durationMax.Subtract(Parameters.absoluteStart)).Ticks / 10d));
                    TimeSpan candidate2 = currentRunner.Add(audioTime);
                    if (candidate2.CompareTo(Parameters.durationMax) < 0) currentRunner = candidate2;
                    else currentRunner = Parameters.durationMax;
                break;
            }
            registerMotion(currentRunner);
        }

        internal void restart()
        {
            switch (playMode)
            {
                case ePlayMode.PlayDisplayed:
                    currentRunner = Parameters.visuStart;
                break;
                case ePlayMode.PlayAll:
                    currentRunner = Parameters.absoluteStart;
                break;
            }

            registerMotion(currentRunner);
        }

        internal void end()
        {
            switch (playMode)
            {
                case ePlayMode.PlayDisplayed:
                    currentRunner = Parameters.visuStop;
                    break;
                case ePlayMode.PlayAll:
                    currentRunner = Parameters.durationMax;
                    break;
            }

            registerMotion(currentRunner);
        }

        internal void update()
        {
            DateTime dn = DateTime.Now;

            // A registered move takes priority over elapsed time, and elapsed time is not added in
            // the same call.
            if (motionRegistered)
            {
                motionRegistered = false;
                currentRunner = motionValue;
            }
            else
            {
                // On the very first update there is no earlier timestamp, so the position is not
                // advanced.
                if (previousUpdate.CompareTo(DateTime.MinValue) != 0)
                {
                    switch (runnerMode)
                    {
                        case eRunnerMode.RunnerPlay:
                            // Playback speed follows the system clock: if 40 ms passed since the
                            // last call, the position moves forward 40 ms.
                            currentRunner = currentRunner.Add(dn.Subtract(previousUpdate));
                            break;
                    }
                }
            }

            previousUpdate = dn;

            switch (playMode)
            {
                case ePlayMode.PlayDisplayed:
                    // Going out of range calls stop, which registers a move back to the start of
                    // the range; the next update applies it.
                    if ((currentRunner.CompareTo(Parameters.visuStop) > 0) || (currentRunner.CompareTo(Parameters.visuStart) < 0))
                        stop();
                    break;
                case ePlayMode.PlayAll:
                    if ((currentRunner.CompareTo(Parameters.durationMax) > 0) || (currentRunner.CompareTo(Parameters.absoluteStart) < 0))
                    {
                        // Only the full-timeline mode also calls
                        // MemoryPosition.removeMemoryPosition when playback runs off its range.
                        stop();
                        MemoryPosition.removeMemoryPosition();
                    }
                    break;
            }
        }

        internal void registerMotion(TimeSpan ts)
        {
            motionRegistered = true;
            motionValue = ts;
        }
    }
}
