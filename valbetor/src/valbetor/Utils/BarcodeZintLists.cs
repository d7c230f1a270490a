namespace VALBETOR.Utils
{
    #region BARCODE_SYMBOLOGY_LIST
    /// <summary>
    /// Enumorator for barcode symbology types
    /// </summary>
    public enum BARCODE_SYMBOLOGY_LIST : int
    {
        /// <summary>
        /// Numbers are explicit and sparse, so each symbology keeps its value when entries are
        /// reordered or added.
        /// </summary>
        CODE39 = 8,
        EAN128 = 16,
        CODABAR = 18,
        CODE128 = 20,
        CODE93 = 25,
        UPCA = 34,
        UPCE = 37,
        PDF417 = 55,
        QRCODE = 58,
        CODE128B = 60,
        DATAMATRIX = 71,
        AZTEC = 92
    }
    #endregion

    #region BARCODE_OUTPUT_OPTIONS_LIST
    /// <summary>
    /// Enumorator for barcode options list
    /// </summary>
    public enum BARCODE_OUTPUT_OPTIONS_LIST : int
    {
        /// <summary>
        /// Each option is a distinct power of two, so options can be OR-ed together; NONE sets no
        /// bit.
        /// </summary>
        NONE = 0,
        BIND = 2,
        BOX = 4
    }
    #endregion

    #region BARCODE_INPUT_MODE_LIST
    /// <summary>
    /// Enumorator for barcode input mode
    /// </summary>
    public enum BARCODE_INPUT_MODE_LIST : int
    {
        /// <summary>
        /// DATA_MODE is zero, so an uninitialised mode field selects it.
        /// </summary>
        DATA_MODE = 0,
        UNICODE_MODE = 1,
        GS1_MODE = 2,
        KANJI_MODE = 3,
        SJIS_MODE = 4
    }
    #endregion

    #region BARCODE_ERROR_LIST
    /// <summary>
    /// Enumorator for barcode error list
    /// </summary>
    public enum BARCODE_ERROR_LIST : int
    {
        NO_ERROR = 0,
        /// <summary>
        /// The only warning is below 5 and every ERROR_ value is 5 or above, so a result of 5 or
        /// more is a hard error.
        /// </summary>
        WARN_INVALID_OPTION = 2,
        ERROR_TOO_LONG = 5,
        ERROR_INVALID_DATA = 6,
        ERROR_INVALID_CHECK = 7,
        ERROR_INVALID_OPTION = 8,
        ERROR_ENCODING_PROBLEM = 9,
        ERROR_FILE_ACCESS = 10,
        ERROR_MEMORY = 11
    }
    #endregion
}
