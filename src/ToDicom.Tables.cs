/*
 * Lookup tables shared by the parser: character set names in two spellings with flag bits at the
 * same positions, transfer syntax UIDs with their TransferType numbers, and the two XML
 * dictionaries.
 */
using System.Xml;

namespace CreateDicom
{
    public partial class ToDicom
    {
        const int obDisplength = 8;

        private string[] SpCharMultiList = { "ISO 2022 IR 6", "ISO 2022 IR 13", "ISO 2022 IR 100", "ISO 2022 IR 192", "ISO 2022 IR 87" };
        private string[] SpCharDefList = { "", "ISO_IR 13", "ISO_IR 100", "ISO_IR 192", "ISO_IR 87" };
        private int[] SpCharListNum = { 1, 2, 4, 8, 16 };

        public string[] TransList = { "1.2.840.10008.1.2", "1.2.840.10008.1.2.1", "1.2.840.10008.1.2.2" };
        public int[] TransListNum = { 1, 2, 3 };

        private XmlDocument maindic, subdic;
    }
}
