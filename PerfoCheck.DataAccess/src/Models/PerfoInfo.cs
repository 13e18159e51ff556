/*
 * Holds one perforation record: its period, coordinate and station numbers, station name and save
 * date, plus a display label for its type and the perforation text, which a string property stores
 * as a character array.
 */
using System;

namespace PerfoCheck.DataAccess.Models
{
    public class PerfoInfo
    {
        public int Id { get; set; }
        public PerfoInfoType Type { get; set; }

        public string TypeDescription
        {
            get
            {
                switch (Type)
                {
                    case PerfoInfoType.Original:
                        return "Оригинальная";
                    case PerfoInfoType.Last:
                        return "Модифицированная";
                    default:
                        // Any Type other than Original or Last yields null instead of a label.
                        return null;
                }
            }
        }
        public int Month { get; set; }
        public int Year { get; set; }
        public int CoordinateNumber { get; set; }
        public int StationNumber { get; set; }
        public string StationName { get; set; }
        public DateTime SaveDate { get; set; }
        public string Perforation
        {
            get
            {
                return new string(Data);
            }
            set
            {
                // Assigning null throws, because ToCharArray is called on the value.
                Data = value.ToCharArray();
            }
        }
        private char[] Data { get; set; }
    }

}
