/*
 * Classifies a file as a FileType by comparing fixed byte patterns against its first 1024 bytes,
 * and falls back to reading it as text when no pattern decides. GetFileType(string) reads the head
 * of the file and passes it with the path to the private overload. That overload walks an ordered
 * chain of tests in which the first match returns; where a pattern is shared by several types, the
 * file extension picks the result. For a ZIP-style header, the whole file is copied into a
 * timestamp-named folder under the application base directory and opened as an archive so its
 * [Content_Types].xml can be searched, and the folder is then deleted. Any exception in the chain,
 * including a pattern reaching past the end of a short file, sends the path to GetPlainFileType,
 * which tells HTML, CSV and plain text apart or returns NA.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using IXVIVEX.Common.Net;

namespace IXVIVEX.Common.Encoding
{ // IXVIVEX.Common.Encoding
    /// <summary>
    /// Holds no state: each call builds its pattern arrays again as locals and works only on the
    /// path and bytes it is given.
    /// </summary>
    public static class MagicNumber
    {
        /// <summary>
        /// Binds the C runtime memcmp, which returns zero when the first count bytes of both arrays
        /// are equal; IsByteArrayEqual uses it for the actual comparison.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int memcmp(byte[] b1, byte[] b2, long count);

        /// <summary>
        ///     지정한 경로의 파일이 가지는 FileType을 구합니다.
        /// </summary>
        /// <param name="FilePath">
        ///     대상 파일의 경로
        /// </param>
        /// <returns>
        ///     <see cref="FileType" />
        /// </returns>
        /// <exception cref="System.IO.IOException">
        ///     경로상 파일이 없는 경우
        /// </exception>
        public static FileType GetFileType(string FilePath)
        {
            // A missing path throws IOException with the path in its message before any stream is
            // opened.
            if (!System.IO.File.Exists(FilePath))
                throw new System.IO.IOException("File not found at " + FilePath);

            // 1024 bytes covers every offset the pattern tests use; the deepest tests, 8 bytes at
            // offset 512 and 2 bytes at offset 518, both end at byte 520.
            int bytesToRead = 1024;

            byte[] fileBytes = new byte[bytesToRead];

            // Read First 1024 Bytes of the File
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
            {
                // For a file shorter than 1024 bytes the buffer is cut to the file length, so a
                // test reaching past the end makes BlockCopy throw instead of comparing zero
                // padding. Example: a 300-byte file gives a 300-byte array, and a test at offset
                // 512 throws.
                if (reader.BaseStream.Length < bytesToRead)
                {
                    bytesToRead = (int)reader.BaseStream.Length;
                    // An empty file yields a zero-length array, on which the very first pattern
                    // test throws, so the file goes straight to GetPlainFileType.
                    fileBytes = new byte[bytesToRead];
                }

                // The stream above is opened with FileShare.ReadWrite, so a file that another
                // handle holds open for reading or writing can still be read here.
                reader.Read(fileBytes, 0, bytesToRead);
            }

            // Return when file from the known type from the list
            return GetFileType(fileBytes, FilePath);
        }

        /// <summary>
        ///     지정한 바이트 배열에서 추출한 FileType을 구합니다.
        /// </summary>
        /// <param name="FileBytes">
        ///     바이트 배열
        /// </param>
        /// <param name="FilePath">
        ///     대상 파일의 경로
        /// </param>
        /// <returns>
        ///     <see cref="FileType" />
        /// </returns>
        /// <remaks>
        ///     판단 순위 : 바이너리 -> 암호화 -> 일반
        /// </remaks>
        private static FileType GetFileType(byte[] FileBytes, string FilePath)
        {
            // Every exception in the chain lands in the catch at the end, which hands the path to
            // GetPlainFileType. Example: a 5-byte file that does not start with bJpg passes the
            // 4-byte JPG tests but throws at the 8-byte bDoc test.
            try
            {
                // Folder and file names come from the current time to a ten-thousandth of a
                // second, under the application base directory; nothing is created on disk unless
                // the ZIP branch runs, and that branch deletes the folder in its finally block.
                string tempFolder = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, System.DateTime.Now.ToString("yyyyMMddHHmmssffff"));
                string tempFile = System.IO.Path.Combine(tempFolder, System.DateTime.Now.ToString("yyyyMMddHHmmssffff"));

                // 바이너리 -----
                byte[] bJpg = new byte[] { Convert.ToByte("FF", 16), Convert.ToByte("D8", 16), Convert.ToByte("FF", 16), Convert.ToByte("DB", 16) };
                // bJpg alone is enough for JPG, but bJpg1 and bJpg2 count only together with a
                // second pattern at offset 6, bJpg11 or bJpg22 respectively.
                byte[] bJpg1 = new byte[] { Convert.ToByte("FF", 16), Convert.ToByte("D8", 16), Convert.ToByte("FF", 16), Convert.ToByte("E0", 16) };
                byte[] bJpg11 = new byte[] { Convert.ToByte("4A", 16), Convert.ToByte("46", 16), Convert.ToByte("49", 16), Convert.ToByte("46", 16), Convert.ToByte("00", 16), Convert.ToByte("01", 16) };
                byte[] bJpg2 = new byte[] { Convert.ToByte("FF", 16), Convert.ToByte("D8", 16), Convert.ToByte("FF", 16), Convert.ToByte("E1", 16) };
                byte[] bJpg22 = new byte[] { Convert.ToByte("45", 16), Convert.ToByte("78", 16), Convert.ToByte("69", 16), Convert.ToByte("66", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16) };
                // bDoc is the 8-byte header shared by the DOC, XLS, PPT, MSI and HWP tests; the
                // type is then told apart by further bytes at offset 512, by the extension, or
                // both.
                byte[] bDoc = new byte[] { Convert.ToByte("D0", 16), Convert.ToByte("CF", 16), Convert.ToByte("11", 16), Convert.ToByte("E0", 16), Convert.ToByte("A1", 16), Convert.ToByte("B1", 16), Convert.ToByte("1A", 16), Convert.ToByte("E1", 16) };
                byte[] bDoc1 = new byte[] { Convert.ToByte("EC", 16), Convert.ToByte("A5", 16), Convert.ToByte("C1", 16), Convert.ToByte("00", 16) };
                // bXls, bXls1, bXls2, and bXls3 together with bXls31 are each tested at offset 512
                // and lead to the branch that returns PPT, MSI or NA.
                byte[] bXls = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("6E", 16), Convert.ToByte("1E", 16), Convert.ToByte("F0", 16) };
                byte[] bXls1 = new byte[] { Convert.ToByte("0F", 16), Convert.ToByte("00", 16), Convert.ToByte("E8", 16), Convert.ToByte("03", 16) };
                byte[] bXls2 = new byte[] { Convert.ToByte("A0", 16), Convert.ToByte("46", 16), Convert.ToByte("1D", 16), Convert.ToByte("F0", 16) };
                // bXls3 is matched at offset 512 together with bXls31 at offset 518, leaving bytes
                // 516 and 517 unchecked.
                byte[] bXls3 = new byte[] { Convert.ToByte("FD", 16), Convert.ToByte("FF", 16), Convert.ToByte("FF", 16), Convert.ToByte("FF", 16) }; // 추가됨(예전 버전의 엑셀 파일). Excel 2.0
                byte[] bXls31 = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16) }; // 추가됨(예전 버전의 엑셀 파일). Excel 2.0
                // bXls32 and bXls33 are each matched as 8 bytes at offset 512, in the branch that
                // can return XLS.
                byte[] bXls32 = new byte[] { Convert.ToByte("FD", 16), Convert.ToByte("FF", 16), Convert.ToByte("FF", 16), Convert.ToByte("FF", 16), Convert.ToByte("20", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16) }; // 추가됨(예전 버전의 엑셀 파일). Excel 2.0
                byte[] bXls33 = new byte[] { Convert.ToByte("09", 16), Convert.ToByte("08", 16), Convert.ToByte("10", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("06", 16), Convert.ToByte("05", 16), Convert.ToByte("00", 16) }; // 추가됨(예전 버전의 엑셀 파일). EXCEL(for Mac) 98
                // bXls34 is compared at offset 512, and then either bXls341 or bXls342 is compared
                // as the single byte at offset 517; byte 516 is not checked.
                byte[] bXls34 = new byte[] { Convert.ToByte("FD", 16), Convert.ToByte("FF", 16), Convert.ToByte("FF", 16), Convert.ToByte("FF", 16) }; // 추가됨(예전 버전의 엑셀 파일). EXCEL(for Mac) 98
                byte[] bXls341 = new byte[] { Convert.ToByte("00", 16) };
                byte[] bXls342 = new byte[] { Convert.ToByte("02", 16) };
                // bXls35 is the 8-byte header that triggers the archive inspection. bDsd shares
                // its first six bytes but differs at byte 6, so both tests cannot match the same
                // file.
                byte[] bXls35 = new byte[] { Convert.ToByte("50", 16), Convert.ToByte("4B", 16), Convert.ToByte("03", 16), Convert.ToByte("04", 16), Convert.ToByte("14", 16), Convert.ToByte("00", 16), Convert.ToByte("06", 16), Convert.ToByte("00", 16) }; // 추가됨(EXCEL for PC 2007 이상 버전). .xlsx, .xlsm, .xlsb 파일 자체가 zip 파일형태
                // Both GIF patterns are 6 bytes at offset 0 and give the same result.
                byte[] bGif86 = new byte[] { Convert.ToByte("47", 16), Convert.ToByte("49", 16), Convert.ToByte("46", 16), Convert.ToByte("38", 16), Convert.ToByte("37", 16), Convert.ToByte("61", 16) };
                byte[] bGif87 = new byte[] { Convert.ToByte("47", 16), Convert.ToByte("49", 16), Convert.ToByte("46", 16), Convert.ToByte("38", 16), Convert.ToByte("39", 16), Convert.ToByte("61", 16) };
                byte[] bPng = new byte[] { Convert.ToByte("89", 16), Convert.ToByte("50", 16), Convert.ToByte("4E", 16), Convert.ToByte("47", 16), Convert.ToByte("0D", 16), Convert.ToByte("0A", 16), Convert.ToByte("1A", 16), Convert.ToByte("0A", 16) };
                byte[] bIco = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("01", 16), Convert.ToByte("00", 16) };
                byte[] bBmp = new byte[] { Convert.ToByte("42", 16), Convert.ToByte("4D", 16) };
                byte[] bTif = new byte[] { Convert.ToByte("49", 16), Convert.ToByte("49", 16), Convert.ToByte("2A", 16), Convert.ToByte("00", 16) };
                byte[] bAi = new byte[] { Convert.ToByte("25", 16), Convert.ToByte("50", 16), Convert.ToByte("44", 16), Convert.ToByte("46", 16) };
                // bAvi and bWav hold the same four bytes, so AVI and WAV are told apart only by
                // the second pattern at offset 8, bAvi2 or bWav2.
                byte[] bAvi = new byte[] { Convert.ToByte("52", 16), Convert.ToByte("49", 16), Convert.ToByte("46", 16), Convert.ToByte("46", 16) };
                byte[] bAvi2 = new byte[] { Convert.ToByte("41", 16), Convert.ToByte("56", 16), Convert.ToByte("49", 16), Convert.ToByte("20", 16) };
                byte[] bWav = new byte[] { Convert.ToByte("52", 16), Convert.ToByte("49", 16), Convert.ToByte("46", 16), Convert.ToByte("46", 16) };
                byte[] bWav2 = new byte[] { Convert.ToByte("57", 16), Convert.ToByte("41", 16), Convert.ToByte("56", 16), Convert.ToByte("45", 16) };
                byte[] bFlac = new byte[] { Convert.ToByte("66", 16), Convert.ToByte("4C", 16), Convert.ToByte("61", 16), Convert.ToByte("43", 16) };
                byte[] bWmf = new byte[] { Convert.ToByte("01", 16), Convert.ToByte("00", 16), Convert.ToByte("09", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("03", 16) };
                // bMp3 is two bytes long and bMp31 three; a match of either at offset 0 gives MP3,
                // provided no earlier test has returned.
                byte[] bMp3 = new byte[] { Convert.ToByte("FF", 16), Convert.ToByte("FB", 16) };
                byte[] bMp31 = new byte[] { Convert.ToByte("49", 16), Convert.ToByte("44", 16), Convert.ToByte("33", 16) };
                // The longer MP4 patterns are tested as 12 or 24 bytes from offset 0. The three
                // ending in 11, 22 and 33 are tested as 8 bytes from offset 4, so they match
                // whatever the first four bytes are.
                byte[] bMp4_m4a = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("14", 16), Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("69", 16), Convert.ToByte("73", 16), Convert.ToByte("6F", 16), Convert.ToByte("6D", 16) };
                byte[] bMp4_m4a2 = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("18", 16), Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("33", 16), Convert.ToByte("67", 16), Convert.ToByte("70", 16), Convert.ToByte("35", 16) };
                byte[] bMp4_m4a3 = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("1C", 16), Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("4D", 16), Convert.ToByte("53", 16), Convert.ToByte("4E", 16), Convert.ToByte("56", 16), Convert.ToByte("01", 16), Convert.ToByte("29", 16), Convert.ToByte("00", 16), Convert.ToByte("46", 16), Convert.ToByte("4D", 16), Convert.ToByte("53", 16), Convert.ToByte("4E", 16), Convert.ToByte("56", 16), Convert.ToByte("6D", 16), Convert.ToByte("70", 16), Convert.ToByte("34", 16), Convert.ToByte("32", 16) };
                byte[] bMp4_m4a4 = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("18", 16), Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("6D", 16), Convert.ToByte("70", 16), Convert.ToByte("34", 16), Convert.ToByte("32", 16) };
                byte[] bMp4_m4a11 = new byte[] { Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("33", 16), Convert.ToByte("67", 16), Convert.ToByte("70", 16), Convert.ToByte("35", 16) };
                byte[] bMp4_m4a22 = new byte[] { Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("4D", 16), Convert.ToByte("53", 16), Convert.ToByte("4E", 16), Convert.ToByte("56", 16) };
                byte[] bMp4_m4a33 = new byte[] { Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("69", 16), Convert.ToByte("73", 16), Convert.ToByte("6F", 16), Convert.ToByte("6D", 16) };
                // bMov and bMov33 hold the same bytes; bMov is tested at offset 0 and bMov33 at
                // offset 4. bMov2 shares its first eight bytes with bMp4_m4a, but the MP4 test
                // runs first and fails on the last four bytes, so such a file reaches the MOV
                // test.
                byte[] bMov = new byte[] { Convert.ToByte("6D", 16), Convert.ToByte("6F", 16), Convert.ToByte("6F", 16), Convert.ToByte("76", 16) };
                byte[] bMov2 = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("14", 16), Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("71", 16), Convert.ToByte("74", 16), Convert.ToByte("20", 16), Convert.ToByte("20", 16) };
                byte[] bMov22 = new byte[] { Convert.ToByte("66", 16), Convert.ToByte("74", 16), Convert.ToByte("79", 16), Convert.ToByte("70", 16), Convert.ToByte("71", 16), Convert.ToByte("74", 16), Convert.ToByte("20", 16), Convert.ToByte("20", 16) };
                byte[] bMov33 = new byte[] { Convert.ToByte("6D", 16), Convert.ToByte("6F", 16), Convert.ToByte("6F", 16), Convert.ToByte("76", 16) };
                // bDat and bIdx differ only in their first two bytes; bDat2 is compared as 16
                // bytes.
                byte[] bDat = new byte[] { Convert.ToByte("30", 16), Convert.ToByte("7E", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("31", 16), Convert.ToByte("36", 16), Convert.ToByte("30", 16), Convert.ToByte("33", 16) };
                byte[] bDat2 = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("FD", 16), Convert.ToByte("39", 16), Convert.ToByte("2C", 16), Convert.ToByte("00", 16), Convert.ToByte("14", 16), Convert.ToByte("00", 16), Convert.ToByte("48", 16), Convert.ToByte("56", 16) };
                byte[] bIdx = new byte[] { Convert.ToByte("33", 16), Convert.ToByte("FE", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("31", 16), Convert.ToByte("36", 16), Convert.ToByte("30", 16), Convert.ToByte("33", 16) };
                byte[] bDwg = new byte[] { Convert.ToByte("41", 16), Convert.ToByte("43", 16), Convert.ToByte("31", 16), Convert.ToByte("30", 16) };
                byte[] bMkv = new byte[] { Convert.ToByte("1A", 16), Convert.ToByte("45", 16), Convert.ToByte("DF", 16), Convert.ToByte("A3", 16) };
                // This is the same 8 bytes as bDoc. Every compound file is caught by the earlier
                // checks or falls to them, so the HWP test further down can only be reached by
                // bytes that failed all the DOC, XLS and PPT tests; there the extension decides.
                byte[] bHwp = new byte[] { Convert.ToByte("D0", 16), Convert.ToByte("CF", 16), Convert.ToByte("11", 16), Convert.ToByte("E0", 16), Convert.ToByte("A1", 16), Convert.ToByte("B1", 16), Convert.ToByte("1A", 16), Convert.ToByte("E1", 16) };
                // bWmv is shared by ASF, WMA and WMV, and the extension picks one of them.
                byte[] bWmv = new byte[] { Convert.ToByte("30", 16), Convert.ToByte("26", 16), Convert.ToByte("B2", 16), Convert.ToByte("75", 16), Convert.ToByte("8E", 16), Convert.ToByte("66", 16), Convert.ToByte("CF", 16), Convert.ToByte("11", 16), Convert.ToByte("A6", 16), Convert.ToByte("D9", 16), Convert.ToByte("00", 16), Convert.ToByte("AA", 16), Convert.ToByte("00", 16), Convert.ToByte("62", 16), Convert.ToByte("CE", 16), Convert.ToByte("6C", 16) };
                // bEnc, bDrt and bDsd are matched as 16, 32 and 9 bytes from offset 0. A file
                // shorter than 32 bytes that reaches the bDrt test throws there and never gets to
                // the certificate tests.
                byte[] bEnc = new byte[] { Convert.ToByte("0F", 16), Convert.ToByte("3E", 16), Convert.ToByte("2F", 16), Convert.ToByte("98", 16), Convert.ToByte("FD", 16), Convert.ToByte("94", 16), Convert.ToByte("75", 16), Convert.ToByte("76", 16), Convert.ToByte("86", 16), Convert.ToByte("60", 16), Convert.ToByte("C2", 16), Convert.ToByte("E2", 16), Convert.ToByte("B8", 16), Convert.ToByte("25", 16), Convert.ToByte("EB", 16), Convert.ToByte("E0", 16) };
                byte[] bDrt = new byte[] { Convert.ToByte("44", 16), Convert.ToByte("41", 16), Convert.ToByte("52", 16), Convert.ToByte("54", 16), Convert.ToByte("53", 16), Convert.ToByte("59", 16), Convert.ToByte("53", 16), Convert.ToByte("54", 16), Convert.ToByte("45", 16), Convert.ToByte("4D", 16), Convert.ToByte("20", 16), Convert.ToByte("C0", 16), Convert.ToByte("FC", 16), Convert.ToByte("C0", 16), Convert.ToByte("DA", 16), Convert.ToByte("20", 16), Convert.ToByte("B0", 16), Convert.ToByte("F8", 16), Convert.ToByte("BD", 16), Convert.ToByte("C3", 16), Convert.ToByte("20", 16), Convert.ToByte("B9", 16), Convert.ToByte("AE", 16), Convert.ToByte("BC", 16), Convert.ToByte("AD", 16), Convert.ToByte("3F", 16), Convert.ToByte("20", 16), Convert.ToByte("20", 16), Convert.ToByte("20", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16) };
                byte[] bDsd = new byte[] { Convert.ToByte("50", 16), Convert.ToByte("4B", 16), Convert.ToByte("03", 16), Convert.ToByte("04", 16), Convert.ToByte("14", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("08", 16) };
                // 암호화 -----
                byte[] bCerDer1 = new byte[] { Convert.ToByte("30", 16), Convert.ToByte("82", 16) };
                // bCerDer1, bCerDer2, bCerDer4 and bPfx4 hold the same two bytes; they are
                // compared at offsets 0, 4, 0 and 30 respectively.
                byte[] bCerDer2 = new byte[] { Convert.ToByte("30", 16), Convert.ToByte("82", 16) };
                byte[] bCerDer3 = new byte[] { Convert.ToByte("A0", 16), Convert.ToByte("03", 16), Convert.ToByte("02", 16), Convert.ToByte("01", 16), Convert.ToByte("02", 16), Convert.ToByte("02", 16) };
                byte[] bCerDer4 = new byte[] { Convert.ToByte("30", 16), Convert.ToByte("82", 16) };
                // The PFX test combines five patterns at offsets 0, 4, 11, 26 and 30, so it reads
                // up to byte 32.
                byte[] bPfx1 = new byte[] { Convert.ToByte("02", 16), Convert.ToByte("01", 16), Convert.ToByte("03", 16), Convert.ToByte("30", 16), Convert.ToByte("82", 16) };
                byte[] bPfx2 = new byte[] { Convert.ToByte("06", 16), Convert.ToByte("09", 16), Convert.ToByte("2A", 16), Convert.ToByte("86", 16), Convert.ToByte("48", 16), Convert.ToByte("86", 16), Convert.ToByte("F7", 16), Convert.ToByte("0D", 16), Convert.ToByte("01", 16), Convert.ToByte("07", 16), Convert.ToByte("01", 16), Convert.ToByte("A0", 16), Convert.ToByte("82", 16) };
                byte[] bPfx3 = new byte[] { Convert.ToByte("04", 16), Convert.ToByte("82", 16) };
                byte[] bPfx4 = new byte[] { Convert.ToByte("30", 16), Convert.ToByte("82", 16) };

                // Set only in branches whose result depends on the extension. FileInfo.Extension
                // includes the leading dot, which is why the comparisons use values like ".xls".
                string strExt = default(string);
                // ----------------------------------------------
                // 바이너리
                // 사진 이미지 포맷 (JPEG)
                if (IsByteArrayEqual(FileBytes, 0, 4, bJpg)) return FileType.JPG;
                // The second pattern starts at offset 6, so bytes 4 and 5 are not compared.
                if (IsByteArrayEqual(FileBytes, 0, 4, bJpg1) && IsByteArrayEqual(FileBytes, 6, 6, bJpg11)) return FileType.JPG;
                if (IsByteArrayEqual(FileBytes, 0, 4, bJpg2) && IsByteArrayEqual(FileBytes, 6, 6, bJpg22)) return FileType.JPG;
                // 마이크로소프트 오피스 2007 버전 이하 문서 포맷
                if (IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bDoc1)) return FileType.DOC;
                // && binds tighter than ||, so each clause pairs the bDoc header with one pattern
                // at offset 512. A file with the bDoc header but fewer than 516 bytes throws at
                // the DOC test just above. When any clause here holds, the block always returns:
                // XLS or MSI by extension, and otherwise the nested test decides between PPT, MSI
                // and NA.
                if (IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 8, bXls32) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 8, bXls32) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 8, bXls33) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls34) && IsByteArrayEqual(FileBytes, 517, 1, bXls341) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls34) && IsByteArrayEqual(FileBytes, 517, 1, bXls342))
                {
                    // ToLower makes the extension test case-insensitive; for example, Book.XLS
                    // gives ".xls".
                    strExt = new System.IO.FileInfo(FilePath).Extension.ToLower();
                    if (strExt == ".xls") return FileType.XLS;
                    if (strExt == ".msi") return FileType.MSI;
                    // This can still hold for a header matched above. bXls32 starts with the four
                    // bytes of bXls3 and has the two bytes of bXls31 at offset 518, so such a file
                    // with a .ppt extension returns PPT.
                    if (IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls1) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls2) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls3) && IsByteArrayEqual(FileBytes, 518, 2, bXls31))
                    {
                        strExt = new System.IO.FileInfo(FilePath).Extension.ToLower();
                        if (strExt == ".ppt") return FileType.PPT;
                        if (strExt == ".msi") return FileType.MSI;
                        return FileType.NA;
                    }
                    else
                        return FileType.NA;
                }
                else if (IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls1) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls2) || IsByteArrayEqual(FileBytes, 0, 8, bDoc) && IsByteArrayEqual(FileBytes, 512, 4, bXls3) && IsByteArrayEqual(FileBytes, 518, 2, bXls31))
                {
                    // .ppt, .msi
                    strExt = new System.IO.FileInfo(FilePath).Extension.ToLower();
                    // Headers that match only these patterns never return XLS; without a .ppt or
                    // .msi extension the result is NA.
                    if (strExt == ".ppt") return FileType.PPT;
                    if (strExt == ".msi") return FileType.MSI;
                    return FileType.NA;
                }
                // 마이크로소프트 오피스 2007 버전 이상 문서 포맷
                else if (IsByteArrayEqual(FileBytes, 0, 8, bXls35))
                {
                    // Any exception here, such as a missing [Content_Types].xml entry or a file
                    // that cannot be opened as an archive, is rethrown after the finally block has
                    // run, and the outer catch then hands the path to GetPlainFileType.
                    try
                    {
                        // 맨앞 8바이트가 zip 구조이지만 압축을 풀경우 내부에 [Content_Types].xml 파일이 있는지 확인한다.
                        FileBytes = System.IO.File.ReadAllBytes(FilePath);
                        // The folder is created only in this branch; the finally block below
                        // removes it together with its contents.
                        if (!System.IO.Directory.Exists(tempFolder)) System.IO.Directory.CreateDirectory(tempFolder);

                        // 파일 형식을 zip으로 임시변경하고 압축 파일로 열어 안에 [Content_Types].xml 파일이 있으면 docx, pptx, xlsx, pptx 파일이다
                        tempFile += ".zip";
                        // FileBytes now holds the complete file rather than the first 1024 bytes,
                        // and it is written under tempFolder with a .zip suffix. ZipFile.OpenRead
                        // then opens that copy, not the original path.
                        System.IO.File.WriteAllBytes(tempFile, FileBytes);
                        string strText;
                        using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(tempFile))
                        {
                            // If the entry is missing, the method throws rather than returning NA,
                            // which routes the file to the plain-text check.
                            System.IO.Compression.ZipArchiveEntry entry = archive.GetEntry("[Content_Types].xml");
                            if (entry == null)
                                throw new System.IO.FileNotFoundException("[Content_Types].xml not found in " + FilePath);
                            using (System.IO.StreamReader entryReader = new System.IO.StreamReader(entry.Open()))
                            {
                                strText = entryReader.ReadToEnd();
                            }
                        }
                        // The tests run in this order, and the first substring found wins. The
                        // macroEnabled test comes before the workbook.xml test, so text holding
                        // both strings gives XLSM, not XLSX. "ms-excel.sheet.macroEnabled" does
                        // not occur inside "ms-excel.sheet.binary.macroEnabled", so a binary
                        // workbook is not caught by the XLSM test.
                        if (strText.IndexOf("PartName=\"/word/document.xml\"") > -1)
                        {
                            return FileType.DOCX;
                        }
                        else if (strText.IndexOf("PartName=\"/ppt/presentation.xml\"") > -1)
                        {
                            return FileType.PPTX;
                        }
                        else if (strText.IndexOf("ms-excel.sheet.macroEnabled") > -1)
                        {
                            return FileType.XLSM;
                        }
                        else if (strText.IndexOf("PartName=\"/xl/workbook.xml\"") > -1)
                        {
                            return FileType.XLSX;
                        }
                        else if (strText.IndexOf("ms-excel.sheet.binary.macroEnabled") > -1)
                        {
                            return FileType.XLSB;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        // 작업한 파일, 폴더는 삭제한다
                        System.IO.Directory.Delete(tempFolder, true);
                    }
                    // Reached when the archive has [Content_Types].xml but none of the five
                    // searched strings; the finally block has already deleted the folder by then.
                    return FileType.NA;
                }

                // 이미지 파일 포맷 (GIF87a, GIF89a)
                else if (IsByteArrayEqual(FileBytes, 0, 6, bGif86) || IsByteArrayEqual(FileBytes, 0, 6, bGif87))
                    return FileType.GIF;
                else if (IsByteArrayEqual(FileBytes, 0, 8, bPng))
                    return FileType.PNG;
                else if (IsByteArrayEqual(FileBytes, 0, 4, bIco))
                    return FileType.ICO;
                else if (IsByteArrayEqual(FileBytes, 0, 2, bBmp))
                    return FileType.BMP;
                else if (IsByteArrayEqual(FileBytes, 0, 4, bTif))
                    return FileType.TIF;
                // 일러스트레이터 AI, PDF 문서 포맷
                else if (IsByteArrayEqual(FileBytes, 0, 4, bAi))
                {
                    // bAi is shared by AI and PDF; the extension picks one of them, and any other
                    // extension gives NA.
                    strExt = new System.IO.FileInfo(FilePath).Extension.ToLower();
                    if (strExt == ".ai")
                        return FileType.AI;
                    else if (strExt == ".pdf")
                        return FileType.PDF;
                    else
                        return FileType.NA;
                }
                // AVI, WAV
                else if (IsByteArrayEqual(FileBytes, 0, 4, bAvi) && IsByteArrayEqual(FileBytes, 8, 4, bAvi2))
                    return FileType.AVI;
                else if (IsByteArrayEqual(FileBytes, 0, 4, bWav) && IsByteArrayEqual(FileBytes, 8, 4, bWav2))
                    return FileType.WAV;
                else if (IsByteArrayEqual(FileBytes, 0, 4, bFlac))
                    return FileType.FLAC;
                else if (IsByteArrayEqual(FileBytes, 0, 6, bWmf))
                    return FileType.WMF;
                else if (IsByteArrayEqual(FileBytes, 0, 2, bMp3) || IsByteArrayEqual(FileBytes, 0, 3, bMp31))
                    return FileType.MP3;
                else if (IsByteArrayEqual(FileBytes, 0, 12, bMp4_m4a) || IsByteArrayEqual(FileBytes, 0, 12, bMp4_m4a2) || IsByteArrayEqual(FileBytes, 0, 24, bMp4_m4a3) || IsByteArrayEqual(FileBytes, 0, 12, bMp4_m4a4) || IsByteArrayEqual(FileBytes, 4, 8, bMp4_m4a11) || IsByteArrayEqual(FileBytes, 4, 8, bMp4_m4a22) || IsByteArrayEqual(FileBytes, 4, 8, bMp4_m4a33))
                    return FileType.MP4;
                else if (IsByteArrayEqual(FileBytes, 0, 4, bMov) || IsByteArrayEqual(FileBytes, 0, 12, bMov2) || IsByteArrayEqual(FileBytes, 4, 8, bMov22) || IsByteArrayEqual(FileBytes, 4, 4, bMov33))
                    return FileType.MOV;
                // .DAT
                else if (IsByteArrayEqual(FileBytes, 0, 12, bDat) || IsByteArrayEqual(FileBytes, 0, 16, bDat2))
                    return FileType.DAT;
                // .IDX
                else if (IsByteArrayEqual(FileBytes, 0, 12, bIdx))
                    return FileType.IDX;
                // .DWG
                else if (IsByteArrayEqual(FileBytes, 0, 4, bDwg))
                    return FileType.DWG;
                // .MKV
                else if (IsByteArrayEqual(FileBytes, 0, 4, bMkv))
                    return FileType.MKV;
                // .HWP
                else if (IsByteArrayEqual(FileBytes, 0, 8, bHwp) && new System.IO.FileInfo(FilePath).Extension.ToLower() == ".hwp")
                    return FileType.HWP;
                // .Microsoft Audio/Video 문서 포맷
                else if (IsByteArrayEqual(FileBytes, 0, 16, bWmv))
                {
                    strExt = new System.IO.FileInfo(FilePath).Extension.ToLower();
                    if (strExt == ".asf")
                        return FileType.ASF;
                    else if (strExt == ".wma")
                        return FileType.WMA;
                    else if (strExt == ".wmv")
                        return FileType.WMV;
                    else
                        return FileType.NA;
                }
                // 암호화 ENC 포맷
                else if (IsByteArrayEqual(FileBytes, 0, 16, bEnc))
                    return FileType.ENC;
                // DRM 암호화 / 포맷
                else if (IsByteArrayEqual(FileBytes, 0, 32, bDrt))
                    return FileType.DRT;
                // DSD 암호화 / 포맷
                else if (IsByteArrayEqual(FileBytes, 0, 9, bDsd))
                    return FileType.DSD;
                // 인증서 .DER, .CER
                else if (IsByteArrayEqual(FileBytes, 0, 2, bCerDer1) && IsByteArrayEqual(FileBytes, 4, 2, bCerDer2) && IsByteArrayEqual(FileBytes, 8, 6, bCerDer3))
                {
                    // The certificate patterns do not tell DER from CER, so the extension decides,
                    // and any other extension gives NA.
                    strExt = new System.IO.FileInfo(FilePath).Extension.ToLower();
                    if (strExt == ".der")
                        return FileType.DER;
                    else if (strExt == ".cer")
                        return FileType.CER;
                    else
                        return FileType.NA;
                }
                // 인증서 .PFX
                else if (IsByteArrayEqual(FileBytes, 0, 2, bCerDer4) && IsByteArrayEqual(FileBytes, 4, 5, bPfx1) && IsByteArrayEqual(FileBytes, 11, 13, bPfx2) && IsByteArrayEqual(FileBytes, 26, 2, bPfx3) && IsByteArrayEqual(FileBytes, 30, 2, bPfx4))
                {
                    // Unlike the DER/CER branch, PFX is returned without looking at the extension.
                    return FileType.PFX;
                }
                // ----------------------------------------------

                // 바이너리가 아닌 파일을 체크한다
                return GetPlainFileType(FilePath);
            }
            catch
            {
                // GetPlainFileType runs outside any try here, so an exception from it, such as
                // from ReadAllText, propagates to the caller of GetFileType(string).
                return GetPlainFileType(FilePath);
            }
        }

        /// <summary>
        ///     지정한 경로의 파일이 가지는 일반텍스트 FileType을 구합니다
        /// </summary>
        /// <param name="FilePath">대상 파일의 경로</param>
        /// <returns>
        ///     <see cref="FileType" />
        /// </returns>
        private static FileType GetPlainFileType(string FilePath)
        {
            // ReadAllText runs outside the try below, so an IO error here reaches the caller; the
            // try covers only the classification.
            string strText = System.IO.File.ReadAllText(FilePath); // 문자 파일일 경우 텍스트로 읽는다.
            // The test runs on the raw text before any HTML stripping. Any control character other
            // than CR or LF, tab included, marks the content as binary, and the result is NA.
            var hasBinaryContent = HasBinaryContent(strText); // strText 에 바이너리 문자가 포함되어 있는지 체크하고 저장한다

            try
            {
                // ----------------------------------------------
                // Text 파일 HTML 검증
                if (!hasBinaryContent == true)
                {
                    // The file counts as HTM when RemoveHtmlCode, called with false, changes the
                    // text and the result has no control characters other than CR and LF.
                    IXVIVEX.Common.Net.ScreenScraping search = new IXVIVEX.Common.Net.ScreenScraping();
                    string strPlainText = search.RemoveHtmlCode(strText, false);
                    if (HasBinaryContent(strPlainText) == false && strText != strPlainText)
                        return FileType.HTM;
                    else
                    {
                        // Text 파일 CSV 검증
                        bool valid = false;
                        // Only whether CSV parsing succeeds is used; the returned DataTable is
                        // discarded.
                        try
                        {
                            // Opens the file a second time by path, independently of the text
                            // already read.
                            ConvertCSVtoDataTable(FilePath);
                            valid = true;
                        }
                        catch
                        {
                        }

                        // If the HTM test did not match, a file that parses, even a single line
                        // without commas, is CSV or TXT by extension and NA otherwise. A file that
                        // fails to parse is TXT whatever its extension. Example: notes.log with
                        // one line gives NA, while data.log whose second line has fewer fields
                        // than the first gives TXT.
                        if (valid == true)
                        {
                            // The extension is lowercased, so DATA.CSV counts as ".csv".
                            if (new System.IO.FileInfo(FilePath).Extension.ToLower() == ".csv")
                                return FileType.CSV;
                            else if (new System.IO.FileInfo(FilePath).Extension.ToLower() == ".txt")
                                return FileType.TXT;
                            else
                                return FileType.NA;
                        }
                        else
                            return FileType.TXT;
                    }
                }
                else
                    return FileType.NA; // 바이너리
            }
            catch
            {
                // Any exception after the text has been read gives NA instead of propagating.
                return FileType.NA;
            }
        }

        #region 파일 체크
        /// <summary>
        /// Compares length bytes of b1, starting at offset, with the whole of b2. length must equal
        /// b2.Length or IOException is thrown, and offset plus length must stay within b1 or
        /// Buffer.BlockCopy throws ArgumentException. The catch in GetFileType turns both into a
        /// fall-back to GetPlainFileType. Example: offset 512 and length 4 on a 300-byte array
        /// throws.
        /// </summary>
        private static bool IsByteArrayEqual(byte[] b1, int offset, int length, byte[] b2)
        {
            // 아래 소스는 지정한 바이트 배열과 맨앞 지정한 앞 N바이너리 배열값의 일치 유무를 확인하는 예제 코드므로 정상적인 파일인지 확인하는 예제 코드가 아니니 참고만 하십시오.
            byte[] cmpByte = new byte[length];
            // Copies the slice into its own array so that memcmp, which is given whole arrays,
            // compares from the start of each.
            Buffer.BlockCopy(b1, offset, cmpByte, 0, length);

            if (b1.Length == 0)
                throw new System.IO.IOException("The file has no content.");
            if (cmpByte.Length != b2.Length)
                throw new System.IO.IOException("The bytes length is different from the others.");

            //_ 방법 A 바이너리 문자 비교
            return cmpByte.Length == b2.Length && memcmp(cmpByte, b2, cmpByte.Length) == 0;
        }

        /// <summary>
        /// Takes the same slice and makes the same checks as IsByteArrayEqual, but compares with
        /// Enumerable.SequenceEqual instead of calling memcmp.
        /// </summary>
        private static bool IsByteArrayEqual2(byte[] b1, int offset, int length, byte[] b2)
        {
            // 아래 소스는 지정한 바이트 배열과 맨앞 지정한 앞 N바이너리 배열값의 일치 유무를 확인하는 예제 코드므로 정상적인 파일인지 확인하는 예제 코드가 아니니 참고만 하십시오.
            byte[] cmpByte = new byte[length];
            Buffer.BlockCopy(b1, offset, cmpByte, 0, length);
            if (b1.Length == 0)
                throw new System.IO.IOException("The file has no content.");
            if (cmpByte.Length != b2.Length)
                throw new System.IO.IOException("The bytes length is different from the others.");

            // 방법 B 유니코드 비교
            return cmpByte.SequenceEqual(b2);
        }
        #endregion

        /// <summary>
        /// Returns true if any character is a control character other than CR and LF, so tab, NUL
        /// or form feed count as binary; an empty string returns false.
        /// </summary>
        private static bool HasBinaryContent(string content)
        {
            // Linq를 사용하여 > char 형 문자열로 각 문자를 분리하고 바이너리 문자가 있는 지 체크 : param 은 string 형 content
            return content.Any((char ch) => { return char.IsControl(ch) && ch != '\r' && !(ch == '\n'); });
        }

        /// <summary>
        /// Parses the file as lines split on commas with no quote handling: the first line gives
        /// the column names, and each later line gives one row. It throws on an empty file, since
        /// ReadLine returns null there, on a repeated header name, since DataTable rejects
        /// duplicate column names, and on a line with fewer fields than the header.
        /// </summary>
        private static DataTable ConvertCSVtoDataTable(string strFilePath)
        {
            DataTable dt = new DataTable();
            try
            {
                // The file is opened again by path and released when the using block ends.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(strFilePath))
                {
                    string[] headers = sr.ReadLine().Split(',');
                    foreach (string header in headers)
                        dt.Columns.Add(header);
                    // A blank line in the middle yields a single empty field, which is enough only
                    // when there is exactly one column.
                    while (!sr.EndOfStream)
                    {
                        string[] rows = sr.ReadLine().Split(',');
                        DataRow dr = dt.NewRow();
                        for (int i = 0, loopTo = headers.Length - 1; i <= loopTo; i++)
                            dr[i] = rows[i];
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch
            {
                // Rethrows unchanged; GetPlainFileType catches the exception and treats the file
                // as not CSV.
                throw;
            }

            // Reached only when every line fit the header; the caller here uses only the fact that
            // no exception was thrown.
            return dt;
        }
    }
}
