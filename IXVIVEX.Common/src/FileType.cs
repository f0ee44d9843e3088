namespace IXVIVEX.Common
{
    /// <summary>
    /// FileType
    /// Specifies the Confirm file type, when uploading.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// NA
        /// </summary>
        NA = 0,
        /// <summary>
        /// ABA
        /// </summary>
        ABA = 1,
        /// <summary>
        /// AI
        /// </summary>
        AI = 2,
        /// <summary>
        /// ASF
        /// </summary>
        ASF = 3,
        /// <summary>
        /// enum;AVI
        /// </summary>
        AVI = 4,
        /// <summary>
        /// enum;BMP
        /// </summary>
        BMP = 5,
        /// <summary>
        /// enum;CDA
        /// </summary>
        CDA = 6,
        /// <summary>
        /// enum;CER
        /// </summary>
        CER = 7,
        /// <summary>
        /// enum;CSV
        /// </summary>
        CSV = 8,
        /// <summary>
        /// enum;DAT
        /// </summary>
        DAT = 9,
        /// <summary>
        /// enum;DER
        /// </summary>
        DER = 10,
        /// <summary>
        /// enum;DOC
        /// </summary>
        DOC = 11,
        /// <summary>
        /// enum;DOCX
        /// </summary>
        DOCX = 12,
        /// <summary>
        /// enum;DRT
        /// </summary>
        DRT = 13,
        /// <summary>
        /// enum;DSD
        /// </summary>
        DSD = 14,
        /// <summary>
        /// enum;DWG
        /// </summary>
        DWG = 15,

        /// <summary>
        /// enum,ENC
        /// </summary>
        ENC = 16,

        /// <summary>
        /// enum;FLAC
        /// </summary>
        FLAC = 17,
        /// <summary>
        /// enum;GIF
        /// </summary>
        GIF = 18,
        /// <summary>
        /// enum;HTM
        /// </summary>
        HTM = 19,
        /// <summary>
        /// enum;HWP
        /// </summary>
        HWP = 20,
        /// <summary>
        /// enum;ICO
        /// </summary>
        ICO = 21,

        /// <summary>
        /// enum;IDX
        /// </summary>
        IDX = 22,
        
        /// <summary>
        /// enum;JPG
        /// </summary>
        JPG = 23,
        /// <summary>
        /// enum;MKV
        /// </summary>
        MKV = 24,
        /// <summary>
        /// enum;MOV
        /// </summary>
        MOV = 25,
        /// <summary>
        /// enum;MP3
        /// </summary>
        MP3 = 26,
        /// <summary>
        /// enum;MP4
        /// </summary>
        MP4 = 27,
        /// <summary>
        /// enum;MSI
        /// </summary>
        MSI = 28,
        /// <summary>
        /// enum;PDF
        /// </summary>
        PDF = 29,
        /// <summary>
        /// enum;PFX
        /// </summary>
        PFX = 30,
        /// <summary>
        /// enum;PNG
        /// </summary>
        PNG = 31,
        /// <summary>
        /// enum;PPT
        /// </summary>
        PPT = 32,
        /// <summary>
        /// enum;PPTX
        /// </summary>
        PPTX = 33,
        /// <summary>
        /// enum;TIF
        /// </summary>
        TIF = 34,
        /// <summary>
        /// enum;TXT
        /// </summary>
        TXT = 35,
        /// <summary>
        /// enum;WAV
        /// </summary>
        WAV = 36,
        /// <summary>
        /// enum;WMA
        /// </summary>
        WMA = 37,
        /// <summary>
        /// enum;WMF
        /// </summary>
        WMF = 38,
        /// <summary>
        /// enum;WMV
        /// </summary>
        WMV = 39,
        /// <summary>
        /// enum;XLS
        /// </summary>
        XLS = 40,
        /// <summary>
        /// enum;XLSB
        /// </summary>        

        XLSB = 41,
        /// <summary>
        /// enum;XLSM
        /// </summary>        
        XLSM = 42,
        /// <summary>
        /// enum;XLSX
        /// </summary>
        XLSX = 43,
        /// <summary>
        /// enum;XLT
        /// </summary>
        XLT = 44
    }
}
