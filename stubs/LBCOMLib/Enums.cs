// Stand-in for the LightBase COM library (LBCOMLib): the enums its callers name.
using System;

namespace LBCOMLib
{
    /// <summary>
    /// Field types. The LBW_* names used when a base structure is built stand for the same types
    /// as the lbwField* names a field reports once the base exists.
    /// </summary>
    public enum LBWFieldType
    {
        lbwFieldString = 1,
        lbwFieldLong,
        lbwFieldDouble,
        lbwFieldCurrency,
        lbwFieldDate,
        lbwFieldTime,
        lbwFieldBool,
        lbwFieldImage,
        lbwFieldSound,
        lbwFieldText,
        lbwFieldFormula,
        lbwFieldType_Memo,
        lbwFieldType_Word,
        LBW_TEXT = lbwFieldString,
        LBW_NUMERIC = lbwFieldLong,
        LBW_FLOAT = lbwFieldDouble,
        LBW_DATE = lbwFieldDate,
        LBW_TIME = lbwFieldTime,
        LBW_LOGICAL = lbwFieldBool,
        LBW_IMAGE = lbwFieldImage,
        LBW_URL = lbwFieldText,
        LBW_FILE = lbwFieldType_Memo
    }

    [Flags]
    public enum LBWIndexType
    {
        LBW_WITHOUT_INDEX = 0,
        LBW_ALPHA_INDEX = 1,
        LBW_DATE = 2,
        LBW_TIME = 4,
        LBW_KEYWORD_INDEX = 8,
        LBW_STEMMING = 16,
        LBW_STOPLIST = 32,
        LBW_UNIQUE_INDEX = 64,
        LBW_SOUNDS_LIKE_INDEX = 128,
        LBW_NULL_INDEX = 256
    }

    /// <summary>Key kinds a field reports; lbwKeyUnique has the same bit as LBW_UNIQUE_INDEX.</summary>
    [Flags]
    public enum LBWKeyType
    {
        lbwKeyNone = 0,
        lbwKeyUnique = 64
    }

    public enum LBWBinaryFormat
    {
        lbwBinaryFormatNone = 0,
        lbwBinaryFormatBMP,
        lbwBinaryFormatGIF,
        lbwBinaryFormatJPEG,
        lbwBinaryFormatTIF
    }

    public enum LBWRangeValidator
    {
        RANGE_CHECK_INT = 1,
        RANGE_CHECK_LONGINT,
        RANGE_CHECK_FLOAT,
        RANGE_CHECK_DOUBLE
    }
}
