/*
 * Holds the standard and private dictionary file paths as plain read/write properties. Each path
 * starts as a fixed file name in the folder of the assembly that defines this class.
 */
using System.IO;

namespace CreateDicom.設定パネル群
{
    public class Dicom辞書パラメータ
    {
        /// <summary>
        /// 既定値はexeと同じフォルダにある辞書なので、どの作業フォルダから起動しても見つかる
        /// </summary>
        private string 標準辞書 = Path.Combine(exeフォルダ, "DicomDictionary.xml");
        private string プライベート辞書 = Path.Combine(exeフォルダ, "PrivateDictionary.xml");

        private static string exeフォルダ
        {
            // GetDirectoryName drops the file name from the assembly's full path.
            get { return Path.GetDirectoryName(typeof(Dicom辞書パラメータ).Assembly.Location); }
        }

        public string dic標準辞書
        {
            get { return 標準辞書; }
            set { 標準辞書 = value; }
        }

        public string dicプライベート辞書
        {
            get { return プライベート辞書; }
            set { プライベート辞書 = value; }
        }
    }
}
