namespace Independentsoft.Msg
{
    /// <summary>
    /// The property sets (16-byte GUIDs) that named properties belong to.
    /// </summary>
    public static class StandardPropertySet
    {
        public static readonly byte[] Mapi = Guid(0x00020328);
        public static readonly byte[] PublicStrings = Guid(0x00020329);
        public static readonly byte[] Appointment = Guid(0x00062002);
        public static readonly byte[] Task = Guid(0x00062003);
        public static readonly byte[] Address = Guid(0x00062004);
        public static readonly byte[] Common = Guid(0x00062008);
        public static readonly byte[] Journal = Guid(0x0006200A);
        public static readonly byte[] Note = Guid(0x0006200E);

        private static byte[] Guid(int first)
        {
            return new System.Guid(first, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46).ToByteArray();
        }
    }
}
