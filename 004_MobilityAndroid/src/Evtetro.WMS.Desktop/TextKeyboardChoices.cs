/*
 * Keeps a persisted list of application and prompt pairs for which a text keyboard choice is
 * stored. KeyboardChoices holds one static ClsKeyboardChoices and serializes it as XML to
 * KeyboardChoices.xml in a Resources folder under the personal folder. Load creates the folder and
 * the file when missing, and falls back to an empty set on any error. Update adds a pair when
 * shown is true and removes it when false, saving at once; Remove changes only memory until the
 * next Save.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Evtetro.WMS.Desktop
{
    public class TextKeyboardChoice
    {
        public TextKeyboardChoice()
        {}

        public string Application { get; set; }
        public string Prompt { get; set; }
        public bool Shown { get; set; }
    }

    public static class KeyboardChoices
    {
        static ClsKeyboardChoices _clsKeyboardChoices = new ClsKeyboardChoices();
        static string _filename = "KeyboardChoices.xml";
        static string _initialPath = null;

        public static ClsKeyboardChoices Choices { get { return _clsKeyboardChoices; } set{ _clsKeyboardChoices = value; } }

        public static void Save()
        {
            if (!Directory.Exists(CommonDataPath))
                Directory.CreateDirectory(CommonDataPath);
            XmlSerializer xs = new XmlSerializer(typeof(ClsKeyboardChoices));
            // StreamWriter creates or overwrites the file, so each Save writes the whole list
            // again.
            StreamWriter mmf = new StreamWriter(FullFileName);
            xs.Serialize(mmf, _clsKeyboardChoices);
            mmf.Flush(); mmf.Close();
        }

        public static void Load()
        {
            try
            {
                if (!Directory.Exists(CommonDataPath))
                    Directory.CreateDirectory(CommonDataPath);
                XmlSerializer xs = new XmlSerializer(typeof(ClsKeyboardChoices));
                if (!File.Exists(FullFileName))
                    Save();
                FileStream strm = new FileStream(FullFileName, FileMode.Open);
                _clsKeyboardChoices = (ClsKeyboardChoices)xs.Deserialize(strm);
                strm.Close();
            }
            catch (Exception)
            {
                // Any failure here, including malformed XML, leaves an empty set instead of
                // passing the exception on.
                _clsKeyboardChoices = new ClsKeyboardChoices();
            }
        }

        public static string FullFileName
        {
            get { return Path.Combine(CommonDataPath, _filename); }
        }

        public static string InitialPath
        {
            get
            {
                // The personal folder is resolved once and cached. The setter ignores whatever is
                // assigned.
                if (_initialPath == null)
                {
                    _initialPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    _initialPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                return _initialPath;
            }
            set { }
        }

        public static string CommonDataPath
        {
            get
            {
                return Path.Combine(InitialPath, "Resources");
            }
        }
    }
    [Serializable()]
    public class ClsKeyboardChoices
    {
        System.Collections.Generic.List<TextKeyboardChoice> _textChoices = new System.Collections.Generic.List<TextKeyboardChoice>();
        
        public ClsKeyboardChoices()
        {}

        /// <summary>
        /// XmlSerializer fills this getter-only list by adding to the existing instance during
        /// deserialization.
        /// </summary>
        public System.Collections.Generic.List<TextKeyboardChoice> TextKeyboardChoices { get { return _textChoices; } }

        /// <summary>
        /// Example: Update(a, p, true) on an unknown pair adds it and saves. Repeating that call
        /// finds the pair and does nothing. Update(a, p) then removes it and saves. A call that
        /// changes nothing never writes the file.
        /// </summary>
        public void Update(string application, string prompt, bool shown = false)
        {
            TextKeyboardChoice t = Find(application, prompt);
            if (t == null)
            {
                if (shown)
                {
                    t = new TextKeyboardChoice() { Application = application, Prompt = prompt, Shown = shown };
                    _textChoices.Add(t);
                    KeyboardChoices.Save();
                }
            }
            else
            {
                if (!shown)
                {
                    _textChoices.Remove(t);
                    KeyboardChoices.Save();
                }
            }
        }

        public void Remove(string application, string prompt)
        {
            TextKeyboardChoice t = Find(application, prompt);
            if (t != null)
                _textChoices.Remove(t);
        }

        public bool IsShown(string application, string prompt, bool shown = false)
        {
            TextKeyboardChoice t = Find(application, prompt);
            return t != null && t.Shown;
        }

        TextKeyboardChoice Find(string application, string prompt)
        {
            // Both strings are compared with ordinal, case-sensitive equality, and the first match
            // is returned.
            return _textChoices.FirstOrDefault(c => c.Application == application && c.Prompt == prompt);
        }
    }
}
