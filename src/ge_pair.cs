/*
 * Holds one group and element pair of 16-bit DICOM tag numbers with plain get and set properties.
 */
namespace CreateDicom
{
    class ge_pair
    {
        private ushort group = 0;
        private ushort element = 0;

        public ushort Group
        {
            get { return group; }
            set { group = value; }
        }

        public ushort Element
        {
            get { return element; }
            set { element = value; }
        }
    }
}
