/*
 * Holds four fixed strings behind read-only static properties whose getters each return a literal,
 * so every read gives the same value and nothing is loaded at run time. Three are short names, and
 * the fourth is one long opaque string that other code processes and that is not meant to be read
 * here.
 */
namespace My
{
    // Embedded resources: the encrypted parameter descriptions that StringTable reads, and their XML names.
    internal static class Resources
    {
        /// <summary>
        /// Each getter returns its literal as is on every call, so editing one of these names
        /// changes it for every caller at once.
        /// </summary>
        internal static string strParamAliasesRootName { get { return "Parameters"; } }
        internal static string strParamAliasesChildName { get { return "nameonserver"; } }
        internal static string strAttributeValue { get { return "description"; } }
        /// <summary>
        /// Keep this literal exactly as it is on one line, since altering even one character
        /// changes the data that every caller gets.
        /// </summary>
        internal static string strParamAliases { get { return "USiqncBDp+mIlw24yau5OKbnHE3/HacNLzMxEkMIWG1BIks67deaw2dPMMGzXNBUtd0GYoruTXyBiE2DIgiJE/XecHExyACK9KdMBSuyCK5mxuBaBhROIGYf8iF8NFic6Om/UoubghVLFd4wZ/FV8vh4nrnYmdostKhaVrmGxJjN6VexbwLtqFkooOOvOkoFfLroOe3oKQWbqqoGJ2qQSamhI7MDSZlR8/HpN/LAkKf4uzQaKys7uDlunj+hSmHQdfk0+G6fepXzmUF2BhRLcLGPu1TxE2LjNKFfaZX8FlVOuqJaMXuHOkuGsbRl4Rvkqqu0To1tztsqH+4R4WU0UEGNpW6d8/924KyMCRarV1pPkEkPOUzJqVmlwFq6E73uiBWhk5eLTYgoKOouZRiozHrh0nRt2/NGYmeWEAXZ/zOBFYUX0Q5zYBp+tG1j0g7//vK6kqlnIBmeNp8Wi45IiRIvUEUzC1sCWwP9YhrW5pbv39m+V3DN2gFVQ+JUsvhY34l0xul5hy5arDeqkbcmK9wR1UBAcO1QLYd4ACqKzg78PUNA+7ycjHMTNhZ5DWUVWrBd1D7HY2B+8002hBioAdSnvoPUeLmyx6zTptbnhYaffnFDJuVRylN0SLox+JCEnVdQHdOGTwRu7wz9fbBjoyBgcAtlcIn5u20PftG5edx5Te3MofJ4hd6OB7CAmDSz41nwYFOc4FymbmmoECBxOaUs175wG9dRa9sX0mr6tYOVRH/cjvE5kPd00IzhA2fpSaBUSVBej+CkbnSfLedEHHA3k00I+1L7eMw9QqLGfcUlZignDlZb4ZT7YhdyIdqUssp5Bh5OkpOfGVIohInLTR6qA12IqUiudXd84pwgyDFApqnd4Bpqh+2LdqOIdPBGvRUUQ89CsyXuFdDDT9a+wkApW8VQSG6IJZe6CJDVP5ZxZ3CIN4ACt93oyMetLxFOiQIi64uSPJU1ECJju3N4cUX9W5kyeP2Jzujz8aJxP/1USB5e5ZnT8kAyXtctKdAiBWVkiBRORpnOJwurGEIr/pvbH2aWqndYrHc4UCcf1JxczxWmq9gA78ZWwAjKi8w7slkD2DYihN760/Ujg0eaKiRJo+UK3EArEzLVaVvzZP2AcSQerHPfnEWGbIfOPAPuR4Co9rvU2DHGz31UyAnXOc+/VhlofI+SyNMPebuaZ9KAmokk+gjeznOgP/9/lSefKHUTGxDllnty8a6le+fbBiDBjJnBQghVGt2UH7jZI2mFoG5BWUELbycIQ7dlCPox4xVeOPZh6f8pmMaDfdn2jg=="; } }
    }
}
