namespace ADB_Comm
{
    /// <summary>
    /// One received ADB frame: address, message ID, data and checksum as they came, and the sum of
    /// the faults found in it (0 when none).
    /// </summary>
    public class ADB_Message
    {
        public byte deviceAddress;
        public byte ID;
        public byte[] data;
        public byte checksum;
        public int error;
    }
}
