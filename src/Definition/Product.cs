/*
 * Serializable product catalogue records: a series name owns a list of model entries, each holding
 * product code, model name, model number and power section.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using VariableFrequencyDrive.CommProtocol;

namespace VariableFrequencyDrive.Definition
{
    [Serializable()]
    public struct DriverModelInfo
    {
        public int ProductCode;
        public string ModelName;
        public int Model;
        public int PowerSection;
    }

    [Serializable()]
    public struct ProductSeries
    {
        public string Series;
        public List<DriverModelInfo> ModelInfos;
    }
}
