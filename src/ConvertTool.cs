using System;

namespace Tools
{
    public static class ConvertTool
    {
        /// <summary>
        /// Splits at the separator and converts each part to T.
        /// </summary>
        public static T[] StringToAnyTypeArray<T>(string value, char separator)
        {
            return Array.ConvertAll(value.Split(separator), part => (T)Convert.ChangeType(part, typeof(T)));
        }
    }
}
