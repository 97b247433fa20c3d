/*
 * Saves and loads a project as a zip archive. It holds a parameters entry taken from the static
 * Parameters fields, a count entry, one XML entry per shot, and optionally the audio track with
 * its file name. Loading reads the parameters first, then rebuilds each shot from the type name
 * stored in its entry comment, then the audio. A failure in the audio part is shown to the user
 * rather than thrown. The static waiter field is shared with the save progress handler, so it must
 * be set before the archive is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Ionic.Zip;

namespace cyteVik
{
    class Serialiseur
    {
        static waiterForm waiter;

        // Text entries are written as UTF-8 without a mark, so that every character is kept. The
        // reader takes them as UTF-8, and an entry that is not UTF-8, written one byte a
        // character by an earlier version, as Latin-1.
        static readonly System.Text.Encoding textEncoding = new System.Text.UTF8Encoding(false, true);
        /// <summary>
        /// Used only when strict UTF-8 decoding fails.
        /// </summary>
        static readonly System.Text.Encoding oneByteEncoding = System.Text.Encoding.GetEncoding(28591);

        /////////////////////////////////////////////////////////////
        // Procedures

        internal Serialiseur()
        {
        }

        static internal void LoadFromFile(string file, ref string _audioFile, ref System.IO.Stream _stream, ref ToolBase[] _tools, waiterForm _waiter)
        {
            waiter = _waiter;

            // The outputs are cleared first, so a caller that catches an exception from this
            // method sees an empty name and null stream and tools.
            _audioFile = string.Empty;
            _stream = null;
            _tools = null;

            _waiter.updateTitle("Loading " + Path.GetFileName(file));

            // go zip!
            using (ZipFile zip = ZipFile.Read(file))
            {
                _waiter.updateTitle("Loading parameters");

                // importe les paramètres
                string parameters = ExtractTextFromZip(zip, "Parameters.xml");
                // The parameters are loaded into the static Parameters fields before any shot is
                // created.
                Helper.StaticLoad(typeof(Parameters), parameters);

                // importe les notes
                string countText = ExtractTextFromZip(zip, "tirs.txt");	// importe le nb de tirs
                // int.Parse throws if the count entry is not a plain integer.
                int nbTirs = int.Parse(countText);

                _waiter.updateTitle("Loading shot information");

                // crée les tirs
                _tools = new ToolBase[nbTirs];

                // récupère les informations des tirs
                for (int nt = 0; nt < nbTirs; nt++)
                {
                    string typeName = string.Empty;
                    // The entry comment returns the type name, which SaveToFile writes with
                    // GetType().ToString(); for non-generic types this matches FullName.
                    string text = ExtractTextFromZip(zip, "Tir_" + nt + "_content.xml", ref typeName);

                    _tools[nt] = null;
                    if (string.IsNullOrEmpty(typeName))
                        throw (new Exception("Invalid project, tir=" + nt));

                    // bon désolé c'est fonctionnel mais en CS ça craint
                    if (typeName.CompareTo(typeof(BombTool).FullName) == 0) _tools[nt] = new BombTool();
                    else if (typeName.CompareTo(typeof(UserTool).FullName) == 0) _tools[nt] = new UserTool();
                    else if  (typeName.CompareTo(typeof(DelayTool).FullName) == 0) _tools[nt] = new DelayTool();
                    else throw new Exception("Unknow type read : " + typeName);

                    // The instance made above serves only to pick the type; it is replaced by the
                    // deserialized object.
                    _tools[nt] = (ToolBase)Helper.DeserializeObject(text, _tools[nt].GetType());
                }

                // Audio is optional: a missing or broken audio entry shows a message and leaves
                // _stream null, while the shots already loaded are kept.
                try
                {
                    _waiter.updateTitle("Loading audio information");

                    // le nom de la piste audio
                    _audioFile = ExtractTextFromZip(zip, "audioname.txt");
                    // la piste audio
                    _stream = ExtractStreamFromZip(zip, "audio.aud");
                    // Extraction leaves the stream at its end, so it is rewound before being
                    // handed back.
                    _stream.Position = 0;
                }
                catch (Exception e)
                {
                    CYMessageBox.Show(e.Message);
                }
            }
        }

        // lecture d'un objet à partir du fichier
        static private Stream ExtractStreamFromZip(ZipFile zip, string tag)
        {
            string comment = string.Empty;
            return (ExtractStreamFromZip(zip, tag, ref comment));
        }

        static private Stream ExtractStreamFromZip(ZipFile zip, string tag, ref string comment)
        {
            // SelectEntries runs twice, once to check that exactly one entry matches and once to
            // fetch it. Zero or several matches throw.
            int nb = zip.SelectEntries(tag).Count;
            if (nb != 1)
                throw new Exception("Zip don't contain unique information for tag " + tag + ", result = " + nb);

            ZipEntry ze = zip.SelectEntries(tag).ElementAt<ZipEntry>(0);
            comment = ze.Comment;
          
            //fichier intermédiaire entre le .zip et la mémoire : c'est dégueulasse. 
            // bon s'il pouvait dézipper direct en mémoire ça serait quand même mieux;
            // The temporary file goes when the stream is closed.
            var sfile = new FileStream(System.IO.Path.GetTempFileName(), System.IO.FileMode.Create, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose);
            ze.Extract(sfile);    

            return (sfile);
        }

        // lecture d'un objet (string) à partir du fichier
        static private string ExtractTextFromZip(ZipFile zip, string tag)
        {
            string comment = string.Empty;
            return (ExtractTextFromZip(zip, tag, ref comment));
        }


        // lecture d'un objet (string) à partir du fichier
        static private string ExtractTextFromZip(ZipFile zip, string tag, ref string comment)
        {
            int nb = zip.SelectEntries(tag).Count;
            if (nb != 1)
                throw new Exception("Zip don't contain unique information for tag " + tag + ", result = " + nb);

            ZipEntry ze = zip.SelectEntries(tag).ElementAt<ZipEntry>(0);
            comment = ze.Comment;

            System.IO.MemoryStream sfile = new System.IO.MemoryStream();
            ze.Extract(sfile);
            sfile.Position = 0;

            // conversion
            byte[] bytes = sfile.ToArray();

            string ret = string.Empty;

            try
            {
                // The strict UTF-8 decoder throws DecoderFallbackException on bytes that are not
                // valid UTF-8.
                ret = textEncoding.GetString(bytes);
            }
            catch (System.Text.DecoderFallbackException)
            {
                ret = oneByteEncoding.GetString(bytes);
            }

            return(ret);
        }
        //
        ///////////////////////////////////////////////////////////////////
        // sauvegarde

        static internal void SaveToFile(string file, ref string _audioFile, ref System.IO.Stream _stream, ref Tirs _tirs, waiterForm _waiter)
        {
            // The source stream is rewound so that CopyTo copies the whole audio track, not just
            // what remains after an earlier read.
            if (_stream != null)
                _stream.Position = 0;
            waiter = _waiter;

            Stream sr = null;

            // go zip!
            using (ZipFile zip = new ZipFile())
            {
                // on sauvegarde le nom de l'audio
                if ((!string.IsNullOrEmpty(_audioFile)) && (_stream != null))
                {
                    _waiter.updateTitle("Saving " + _audioFile);

                    // la piste audio
                    try
                    {
                        // The audio is copied into memory first. If that allocation fails, it
                        // falls back to a temporary file on disk.
                        sr = new MemoryStream((int)_stream.Length);
                        _stream.CopyTo(sr);
                        sr.Position = 0;
                    }
                    catch (OutOfMemoryException )
                    {
                        var fn = Path.GetTempFileName();
                        sr = new FileStream(fn, FileMode.Create);
                        _stream.CopyTo(sr);
                        sr.Position = 0;
                    }
                    catch (Exception e)
                    {
                        CYMessageBox.Show(e.Message);
                        throw;
                    }

                    // Only the file name is stored, not the directory part.
                    zip.AddEntry("audioname.txt", System.IO.Path.GetFileName(_audioFile), textEncoding);
                    // The zip library reads sr only during Save, so sr must stay open until after
                    // Save returns.
                    zip.AddEntry("audio.aud", sr);
                }

                if (_tirs != null)
                {
                    _waiter.updateTitle("Saving shot information");

                    // on sauvegarde le nombre de tirs
                    zip.AddEntry(("Tirs.txt"), (_tirs.Items.Count.ToString()), textEncoding);
                    for (int i = 0; i < _tirs.Count; i++)
                    {
                        string str = Helper.SerializeObject(_tirs.Items[i].Item, _tirs.Items[i].Item.GetType());
                        // The entry comment holds the runtime type name that LoadFromFile uses to
                        // pick the class to deserialize into.
                        zip.AddEntry("Tir_" + i + "_content.xml", str, textEncoding).Comment = _tirs.Items[i].Item.GetType().ToString();
                    }
                }
                else
                    zip.AddEntry(("Tirs.txt"), ("0"), textEncoding);

                _waiter.updateTitle("Saving parameters");

                string parameters = Helper.StaticSave(typeof(Parameters));
                zip.AddEntry("Parameters.xml", parameters, textEncoding);

                _waiter.updateTitle("Storing file");

                // on sauvegarde
                zip.SaveProgress += new EventHandler<SaveProgressEventArgs>(zip_SaveProgress);
                zip.Save(file);
            }

           // Closed only after the using block has saved the archive, because the audio entry
           // streams from sr.
           if (sr != null)
           {
               sr.Close();
               sr = null;
            }
        }

        static void zip_SaveProgress(object sender, SaveProgressEventArgs e)
        {
            // The check avoids dividing by zero. Otherwise the percentage is rounded: 512 of 2048
            // bytes gives 25.5, cast to 25.
            if (e.TotalBytesToTransfer > 0)
                waiter.updateProgress((int)(0.5 + 100.0 * e.BytesTransferred / e.TotalBytesToTransfer));
        }
    }
}
