/*
 * Holds the application settings as one settingまとめ object with three parameter groups and stores
 * it as XML in CreateDicomsettings.xml, relative to the working directory. The constructor loads
 * that file when it exists. Otherwise the defaults built by settingまとめ stay in place. 保存 writes
 * the current object back to the file.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
namespace CreateDicom
{
    public class tocreatedicomsettings
    {
        const string 設定ファイル = @".\CreateDicomsettings.xml";
        settingまとめ setまとめ = new settingまとめ();
        public tocreatedicomsettings()
        {
            if (File.Exists(設定ファイル))
            {
                this.復元();
            }
        }
        public void 復元()
        {
            settingまとめ tempset = null;
            FileStream from = null;
            XmlSerializer xs = null;
            try
            {
                xs = new XmlSerializer(typeof(settingまとめ));
                // Any failure here or in Deserialize, such as a malformed file, is caught and
                // falls back to default settings.
                from = new FileStream(設定ファイル, FileMode.Open);
                tempset =
                    (settingまとめ)xs.Deserialize(from);
            }
            catch (Exception)
            {
                tempset = new settingまとめ();
            }
            finally
            {
                // Because this runs in finally, setまとめ is replaced on every call, with either the
                // loaded object or the defaults.
                setまとめ = tempset;
                if (from != null)
                {
                    from.Close();
                }
            }
        }
        public void 保存()
        {
            XmlSerializer xs = new XmlSerializer(typeof(settingまとめ));
            // FileMode.Create truncates an existing file, so the old settings are fully
            // overwritten.
            FileStream to = new FileStream(設定ファイル, FileMode.Create);
            xs.Serialize(to, setまとめ);
            to.Close();
        }
        public settingまとめ まとめデータ
        {
            get { return setまとめ; }
            set { setまとめ = value; }
        }
        public void DataSet(tocreatedicomsettings tods)
        {
            // The three groups are assigned one by one, so this instance keeps its own settingまとめ
            // object.
            this.setまとめ.dcmp = tods.まとめデータ.dcmp;
            this.setまとめ.setcolor = tods.まとめデータ.setcolor;
            this.setまとめ.ippan1 = tods.まとめデータ.ippan1;
        }
    }
    public class settingまとめ
    {
        CreateDicom.設定パネル群.Dicom辞書パラメータ dcm辞書;
        CreateDicom.設定パネル群.setting表示カラー set表示カラー;
        CreateDicom.設定パネル群.全般1パラメータ ippan設定1; 
        /// <summary>
        /// Every group is created here, so a new object, or one deserialized from XML that lacks a
        /// group, still has defaults for it.
        /// </summary>
        public settingまとめ()
        {
            dcm辞書 = new CreateDicom.設定パネル群.Dicom辞書パラメータ();
            set表示カラー = new CreateDicom.設定パネル群.setting表示カラー();
            ippan設定1 = new CreateDicom.設定パネル群.全般1パラメータ();
        }
        public CreateDicom.設定パネル群.Dicom辞書パラメータ dcmp
        {
            get { return dcm辞書; }
            set { dcm辞書 = value; }
        }
        public CreateDicom.設定パネル群.setting表示カラー setcolor
        {
            get { return set表示カラー; }
            set { set表示カラー = value; }
        }
        public CreateDicom.設定パネル群.全般1パラメータ ippan1
        {
            get { return ippan設定1; }
            set { ippan設定1 = value; }
        }
    }
}
