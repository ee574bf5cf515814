/*
 * Starts the application: sets Windows Forms rendering defaults, keeps the first command-line
 * argument as the project file to open, loads configuration and tables through Init, then runs the
 * main form.
 */
using System;
using System.Windows.Forms;
using Utility.ServoDataStructure;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Config;
using VariableFrequencyDrive.Definition;

namespace VariableFrequencyDrive
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点，第一个参数为启动时打开的工程文件
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
            {
                MainForm.StartFilePath = args[0];
            }
            // Init runs before MainForm.Instance is read, so the tables are loaded before the main
            // form is obtained.
            Init();
            Application.Run(MainForm.Instance);
        }

        /// <summary>
        /// 读取版本信息、语言包、产品表和参数表
        /// </summary>
        internal static void Init()
        {
            AppConfig.Init();
            new LanguagePackage().ReadLanguagePackXML();
            Project.Product.ReadXmlFile();
            Project.XmlParamList.ReadAllParaXml();
            SerialComm.InitDataFrames();
        }
    }
}
