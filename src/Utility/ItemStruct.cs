/*
 * A value and its display text stored as XML attributes; ToString returns Text, which a combo box
 * shows.
 */
using System;
using System.Xml.Serialization;

namespace VariableFrequencyDrive.Utility
{
    /// <summary>
    /// 下拉框选项：参数值和显示文字
    /// </summary>
    [Serializable]
    public struct ItemStruct
    {
        [XmlAttribute]
        public int Value;
        [XmlAttribute]
        public string Text;

        public override string ToString()
        {
            return Text;
        }
    }
}
