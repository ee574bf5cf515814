/*
 * Loads product series from the model-info XML file and looks up a drive model in them. The lookup
 * is either by model, power section and product code, or by model name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Definition
{
    [Serializable]
    public struct ProductTable
    {
        public List<ProductSeries> ProductList;

        /// <summary>
        /// Call this before either FindModel, since both search ProductList. The read goes into a
        /// separate boxed ProductTable, and only its ProductList is copied back into this struct.
        /// </summary>
        public void ReadXmlFile()
        {
            object obj = new ProductTable();
            FileSaveOpen.ReadFromXmlFile(ref obj, Util.ModelInfo);
            ProductList = ((ProductTable)obj).ProductList;
        }

        public bool FindModel(UInt16 model, UInt16 powerSection, UInt16 productCode, out DriverModelInfo modelInfo)
        {
            // On a miss, modelInfo stays a new DriverModelInfo and the method returns false.
            modelInfo = new DriverModelInfo();
            // The first series with an entry that matches all three codes exactly is chosen.
            // Within that series, Find returns the first such entry.
            int index = ProductList.FindIndex(item =>
            {
                return item.ModelInfos.Exists(o => o.Model == model && o.PowerSection == powerSection
                    && o.ProductCode == productCode);
            });
            if (index == -1)
            {
                return false;
            }

            modelInfo = ProductList[index].ModelInfos.Find(o => o.Model == model && o.PowerSection == powerSection
                    && o.ProductCode == productCode);
            return true;
        }

        public bool FindModel(string modelName, out DriverModelInfo modelInfo)
        {
            modelInfo = new DriverModelInfo();
            // Three VH6 names are replaced by the VH5 name with the same suffix before the search.
            if (modelName == "VH6-40P7")
            {
                modelName = "VH5-40P7";
            }
            else if (modelName == "VH6-41P5")
            {
                modelName = "VH5-41P5";
            }
            else if (modelName == "VH6-42P2")
            {
                modelName = "VH5-42P2";
            }

            int index = ProductList.FindIndex(item =>
            {
                // Matching is by substring, so "VH5-40P7" also matches any longer model name that
                // contains it. The first series and the first entry that match are used.
                return item.ModelInfos.Exists(o => o.ModelName.Contains(modelName));
            });
            if (index == -1)
            {
                return false;
            }

            modelInfo = ProductList[index].ModelInfos.Find(o => o.ModelName.Contains(modelName));
            return true;
        }
    }
}
