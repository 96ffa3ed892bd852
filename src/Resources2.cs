namespace ScanClient
{
    using System;
    using System.Text;

    /// <summary>
    /// Strings of the About screen, kept in one table: each entry is a 4-byte length
    /// followed by the string's UTF-16 characters, and is found by its byte offset.
    /// </summary>
    internal static class Resources2
    {
        internal static class StringTable
        {
            private static readonly byte[] table = Build(
                "宋体", "Companylabel", "Company:", "Vearsionlabel", "Build:", "NetAddresslabel", "WebUrl",
                "CompanyShowlabel", "VersionShowlabel", "v7.0", "ClickNetAddresslabel", "AboutForm");

            private static byte[] Build(params string[] entries)
            {
                byte[] buffer = new byte[0];
                foreach (string entry in entries)
                {
                    int offset = buffer.Length;
                    Array.Resize(ref buffer, offset + 4 + entry.Length * 2);
                    BitConverter.GetBytes(entry.Length).CopyTo(buffer, offset);
                    Encoding.Unicode.GetBytes(entry).CopyTo(buffer, offset + 4);
                }
                return buffer;
            }

            public static string GetString(int offset)
            {
                return Encoding.Unicode.GetString(table, offset + 4, BitConverter.ToInt32(table, offset) * 2);
            }
        }
    }
}
