/*
 * Loads the parameter list from the XML file at Util.ParamsPath.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Definition.ParamInfo
{
    [Serializable]
    public class XmlParameterList
    {
        [XmlArrayItem(typeof(XmlParaItem))]
        public List<XmlParaItem> Paras = new List<XmlParaItem>();

        public void ReadAllParaXml()
        {
            // The reader works through a ref object, so Paras is copied from whatever object it
            // leaves in xml.
            object xml = this;
            FileSaveOpen.ReadFromXmlFile(ref xml, Util.ParamsPath);
            Paras = ((XmlParameterList)xml).Paras;
        }
    }
}
