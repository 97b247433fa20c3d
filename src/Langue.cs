/*
 * Holds every user-visible text as a public static string field, grouped by the screen or task
 * that uses it. mainForm.loadLanguage reads cyteVik._langue.<tag>.txt from the data folder and
 * hands its text to Helper.StaticLoad together with this type. Code that copies a text once keeps
 * the value it read at that moment: a control caption set in a constructor, or a tool's default
 * Name passed to ToolBase. Code that reads the field each time, such as the tools' getEffectInfo,
 * follows the latest load.
 */
namespace cyteVik
{
    /// <summary>
    /// Every text a user reads. Helper.StaticSave writes these fields as a language file and
    /// Helper.StaticLoad reads one back, so each text is a public static string field; the values
    /// below are the English defaults.
    /// </summary>
    public static class Langue
    {
        // titres
        public static string Tortefen = "Tortefen";
        /// <summary>
        /// SplashScreen copies this into its title label when the window is built, so a language
        /// loaded later does not change a splash already open.
        /// </summary>
        public static string TortefenTitle = "Tortefen Pyromusical Creator";
        /// <summary>
        /// Used as the SplashScreen window's Text.
        /// </summary>
        public static string about = "About";
        /// <summary>
        /// resetProjectName places this in the data folder and appends ".zip_opc", giving
        /// NewProject.zip_opc by default. It is read at each reset, so a loaded language also
        /// renames later new projects.
        /// </summary>
        public static string defaultProjectName = "NewProject";

        // onglets et groupes
        public static string RunnerTab = "Runner";
        public static string errorsTab = "Errors";
        public static string warningsTab = "Warnings";
        public static string configurationTab = "Configuration";
        public static string nextEventGroupBox = "Next event";
        public static string previousEventGroupBox = "Previous event";
        public static string nowGroupBox = "Now";
        public static string controlGroupBox = "Control";
        public static string culture = "Language";
        public static string settings = "Settings";
        public static string autoSave = "Auto save (minutes)";
        public static string never = "Never";
        public static string audioDelay = "Audio start";
        public static string commPort = "Port";
        public static string checkTortefen = "Check";
        public static string usePreFire = "Use the pre-fire of the effects";
        public static string oxyReaction = "Module delay (s)";
        public static string interBomb = "Delay min (s)";

        // outils et menus
        public static string addADelay = "Add a delay";
        public static string addAnEffect = "Add an effect";
        public static string addUserAction = "Add a user action";
        public static string copy = "Copy";
        public static string cut = "Cut";
        public static string paste = "Paste";
        public static string delete = "Delete";
        public static string centerHere = "Center here";
        public static string reorganisation = "Reorder and check";
        public static string newProject = "New project";
        public static string openExistingProject = "Open an existing project";
        public static string saveProject = "Save project";
        public static string saveProjectAs = "Save project as...";
        public static string createReport = "Create a report";
        public static string exportTortefenTir = "Export the show file for the module";
        public static string openMP3 = "Open a music track";
        public static string monostrereo = "Mono / stereo";
        public static string volume = "Volume";

        // vue et transport
        public static string zoomAll = "Zoom all";
        public static string zoomIn = "Zoom in";
        public static string zoomOut = "Zoom out";
        public static string shiftLeft = "Shift left";
        public static string shiftRight = "Shift right";
        /// <summary>
        /// Matches timeLineMark_MouseUp: with Alt, dropping the start mark moves both ends of the
        /// shown span.
        /// </summary>
        public static string zoomStart = "Click to move, Alt to pan";
        public static string zoomEnd = "Click to move";
        /// <summary>
        /// The audio start mark sets Parameters.audioStart only when LeftAudio is set; a plain drop
        /// of that mark changes nothing.
        /// </summary>
        public static string audioStartMark = "Ctrl+Shift+Click to move";
        public static string audioRestart = "Start";
        public static string audioRewind = "Rewind";
        public static string audioPause = "Pause";
        public static string audioPlay = "Play";
        public static string audioStop = "Stop";
        public static string audioFastForward = "Forward";
        public static string audioEnd = "End";
        public static string waitingEvent = "Waiting for the first event";
        public static string notyet = "Not yet";
        public static string none = "None";

        // effets
        public static string bombTool = "Effect";
        /// <summary>
        /// DelayTool takes this as its default Name and also puts it in front of the duration in
        /// getEffectInfo.
        /// </summary>
        public static string delayTool = "Delay";
        /// <summary>
        /// UserTool's default Name, copied when each tool is created.
        /// </summary>
        public static string userTool = "User action";
        public static string selecterName = "Name";
        /// <summary>
        /// BombTool.getEffectInfo puts this before the pre-fire time, BombStartBefore.
        /// </summary>
        public static string selecterPre = "Pre-fire";
        public static string selecterDuration = "Duration";
        public static string selecterInfo = "Information";
        public static string expectingAtLeast4 = "Expecting at least 4 columns, found";
        public static string nameCannotBeEmpty = "The name cannot be empty";

        // fichiers
        public static string loading = "Loading";
        public static string saving = "Saving";
        public static string backup = "Backup of";
        public static string objToLoad = "objects";
        public static string m_saveAs = "Save as";
        public static string saveProjectTitle = "Save project";
        public static string openProjectTitle = "Open project";
        public static string saveReportTitle = "Save report";
        /// <summary>
        /// WinForms file-dialog filter format: a label, a bar, then the pattern. The extension must
        /// stay in line with the one resetProjectName appends.
        /// </summary>
        public static string projectfilter = "Tortefen project file (*.zip_opc)|*.zip_opc";
        public static string reportFilter = "Report file (*.csv)|*.csv";
        /// <summary>
        /// The module's show file uses the .tir extension, used with exportTortefenTir.
        /// </summary>
        public static string oxyfileFilter = "Tortefen show file (*.tir)|*.tir";
        public static string saveModifiedProject = "The project was modified. Save it?";
        public static string noLostModification = "Otherwise the modifications are lost.";
        public static string noLocalizationfile = "No language file could be loaded:";
        public static string noHelpFileFound = "No help file found in the data folder:";

        // rapport
        public static string projectFile = "Project file";
        public static string projectDuration = "Project duration";
        public static string audioFile = "Audio file";
        public static string audioStartsAt = "Audio starts at";
        public static string shotsCount = "Shots count";
        public static string tortefenLine = "Line";
        public static string doYouWantToOpenThisFile = "Do you want to open these files?";
        public static string unavailable = "is not available in the module file";

        // vérifications
        public static string compilationMessageErrors = "error(s)";
        public static string compilationMessageWarnings = "warning(s)";
        public static string cannotUseItemsWithStartBefore = "Cannot use items starting before";
        public static string delayTooShortBetweenShot = "Delay too short between shot";
        public static string and = "and";
        /// <summary>
        /// Valid lines are 0 to 599, the range BombTool.isValid accepts.
        /// </summary>
        public static string lineError = "Line out of range for shot";
        public static string isAssigned = "is assigned";
        public static string time = "time(s)";
        /// <summary>
        /// This text is for a single effect, and the next one is for several. An effect whose Ligne
        /// is still -1 fails BombTool.isValid, and its bar is drawn LightSalmon instead of orange.
        /// </summary>
        public static string bombNotAssigned = "effect has no line assigned";
        public static string bombsNotAssigned = "effects have no line assigned";
        public static string pauseevent = "Pause or action";
        public static string occursDuringAnotherShot = "occurs during the pre-fire of shot";
        public static string noAudioFile = "No audio file";
        public static string noCommPortAvailable = "No module answers on the port";
        public static string tortefenVersionError = "Module version too old:";
        public static string tortefenSerialNumberError = "Unknown module serial number:";
        public static string errorsExists = "There are errors: see the errors tab.";

        // feux
        public static string feuxStart = "Start the show";
        public static string feuxSimulStart = "Simulation";
        public static string feuxStartCaption = "Show";
        public static string feuxStartConfirmation = "The show is about to be fired through the module. Go on?";
        public static string cancelFireworks = "Cancel";
        public static string confirmationCancel = "Stop the show?";
        /// <summary>
        /// UserTool.getEffectInfo returns this text as it stands, with no time or name added.
        /// </summary>
        public static string expectingUserAction = "Waiting for the user action";
        public static string quickRun = "Quick run @";
        /// <summary>
        /// Goes with MemoryPosition: a saved position is offered back only when the first line of
        /// its file equals the current project name.
        /// </summary>
        public static string quickRunInfo = "There was a problem, but you can go directly to the last position reached. Or you can wait to restart at the beginning...";

        // programmation du module
        public static string progTortefen = "Program the module";
        public static string programName = "Program name";
        public static string programNum = "Program number";
        public static string program = "Program";
        public static string emergencyChannel = "Emergency lines";
        public static string programming = "Programming";
        public static string progDone = "The module is programmed.";
        public static string ok = "OK";
        public static string cancel = "Cancel";
    }
}
