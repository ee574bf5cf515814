/*
 * Loads Chinese/English string pairs from config/LanguagePack.xml under the application startup
 * folder and hands them to Lang.Add as one flat list. The public method supplies an empty typed
 * list; the private Read overloads deserialize into it and return whether they succeeded.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using VariableFrequencyDrive;
using System.IO;

namespace Utility.ServoDataStructure
{
    public class LanguagePackage
    {
        public String CH_String { get; set; }
        public String EN_String { get; set; }
        public LanguagePackage()
        {

        }
        #region 个人软件语言包读写代码
        public void ReadLanguagePackXML()
        {
            List<LanguagePackage> LanguagePackageXml = new List<LanguagePackage>();
            // Passed as object so Read can take it by ref; its runtime type,
            // List<LanguagePackage>, tells the serializer what to build.
            object o = LanguagePackageXml;
            Read(ref o, string.Format(@"{0}/config/LanguagePack.xml", Application.StartupPath));

            // If the file is missing or unreadable, o still holds the empty list, so Lang.Add
            // receives an empty list.
            LanguagePackageXml = o as List<LanguagePackage>;
            // Pairs are flattened in order, for example two entries give [ch1, en1, ch2, en2].
            List<string> C_EN = new List<string>();
            LanguagePackageXml.ForEach(delegate (LanguagePackage item)
            {
                C_EN.Add(item.CH_String);
                C_EN.Add(item.EN_String);
            });
            VariableFrequencyDrive.Utility.Lang.Add(C_EN);
        }
        private static Boolean Read(ref object o, string filePath)
        {
            // A missing file returns false without opening a reader.
            if (!File.Exists(filePath))
            {
                return false;
            }
            return Read(ref o, new StreamReader(filePath));
        }

        private static Boolean Read(ref object o, StreamReader myReader)
        {
            try
            {
                Type t = o.GetType();
                XmlSerializer xmlFormat = new XmlSerializer(t);
                o = xmlFormat.Deserialize(myReader);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The reader is closed whether deserialization succeeds or throws.
                myReader.Close();
            }
            return true;
        }
        #endregion
    }
}
