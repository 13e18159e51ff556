/*
 * Holds the header line of a perforation, the comma-separated part that gives the coordinate
 * number, month and year. Parse only stores the raw text, and no property is filled in until
 * Validate is called. Validate parses the fields, looks the station up in PerforationDatabase by
 * coordinate number, and copies its name, number, barometer height and station height. It returns
 * the first problem it finds as a PerfoError, or null if there is none.
 */
using PerfoCheck.DataAccess;
using System;

namespace PerfoDataModel
{
    public class PerforationHeader : DomainObject
    {
        #region Members

        private int _coordinateNumber;
        private int _stationNumber;
        private int _barometerHeight;
        private short _heightStation;

        private string _stationName;
        private int _month;
        private int _year;
        #endregion Members

        #region Properties

        public int CoordinateNumber { get => _coordinateNumber; set => _coordinateNumber = value; }

        /// <summary>
        /// Only a seven-character CoordinateNumber yields a value: its first three digits divided
        /// by ten. For example, 5041234 gives "504" and so 50.4; any other length gives null.
        /// </summary>
        public double? Latitude
        {
            get
            {
                int latitude;
                string numb = CoordinateNumber.ToString();
                if (numb.Length == 7)
                {
                    if (int.TryParse(numb.Substring(0, 3), out latitude))
                    {
                        return latitude / 10.0;
                    }
                }
                return null;
            }
        }

        public int StationNumber { get => _stationNumber; set => _stationNumber = value; }
        public int BarometerHeight { get => _barometerHeight; set => _barometerHeight = value; }

        public short HeightStation { get => _heightStation; set => _heightStation = value; }
        public string StationName { get => _stationName; set => _stationName = value; }
        public int Month { get => _month; set => _month = value; }
        public int Year { get => _year; set => _year = value; }

        #endregion Properties

        #region Methods

        public override PerfoError Validate()
        {
            // Fields are read by position: parts[1] is the coordinate number, parts[2] the month
            // and parts[3] the year. parts[0] and parts[4] are counted but never inspected.
            var parts = Value.Split(',');
            // если есть ошибки выкинутся эксепшны
            try
            {
                // A line with fewer than four parts throws on the index, and non-numeric text
                // throws in int.Parse. Both cases land in the catch below.
                CoordinateNumber = int.Parse(parts[1]);
                Month = int.Parse(parts[2]);
                Year = int.Parse(parts[3]);
            }
            catch (Exception)
            {
                return new PerfoError
                {
                    Severity = PerfoErrorSeverity.Error,
                    Message = "Синтаксическая ошибка в \"Призначной части\" перфорации",
                    DomainObjectId = LineId
                };
            }
            // всегда 4 разделителя, в противном случае ошибка чтения структуры перфорации
            try
            {
                // The values parsed above stay assigned even when this or a later check fails. For
                // example, a line with six parts still sets CoordinateNumber, Month and Year.
                if (!(parts.Length == 5))
                {
                    return new PerfoError
                    {
                        Severity = PerfoErrorSeverity.Error,
                        Message = "Ошибка в \"Призначной части\" перфорации",
                        DomainObjectId = LineId
                    };
                }


                // The length is checked on the raw text, so a leading zero counts: "0504123"
                // passes here even though the parsed number has six digits, which makes Latitude
                // return null.
                if (parts[1].Length != 7)
                {
                    return new PerfoError
                    {
                        Message = "Номер станции должен состоять из семи символов",
                        DomainObjectId = LineId
                    };
                }
                // All four lookups run before the name check, so the other station properties are
                // filled in even for a coordinate number that is not found.
                StationName = PerforationDatabase.GetStationNameByCoordNumber(CoordinateNumber);
                StationNumber = PerforationDatabase.GetStationNumberByCoordNumber(CoordinateNumber);
                BarometerHeight = PerforationDatabase.GetBarHeightByCoordNumber(CoordinateNumber);
                HeightStation = PerforationDatabase.GetHeightStationByCoordNumber(CoordinateNumber);
                // An empty or null name is the only sign used here that the coordinate number is
                // absent from the database.
                if (string.IsNullOrEmpty(StationName))
                {
                    return new PerfoError
                    {
                        Message = "Неправильный номер станции. Станция с таким номером отсутствует в базе данных.",
                        DomainObjectId = LineId
                    };
                }

                // "3" parses as 3 but fails here, so the month must be written as "03".
                if (parts[2].Length != 2)
                {
                    return new PerfoError
                    {
                        Message = "Номер месяца должен состоять из двух символов.",
                        DomainObjectId = LineId
                    };
                }
                // The range check runs on the parsed Month, after the two-character check, so "00"
                // and "13" fail here.
                if (Month < 1 || Month > 12)
                {
                    return new PerfoError
                    {
                        Message = "Неправильный номер месяца.",
                        DomainObjectId = LineId
                    };
                }
                // Only the length of the year text is checked, not its value.
                if (parts[3].Length != 4)
                {
                    return new PerfoError
                    {
                        Message = "Номер года должен состоять из четырех символов.",
                        DomainObjectId = LineId
                    };
                }
            }
            catch (Exception)
            {
                // Catches anything thrown by the database lookups or by the checks above and
                // reports it as a syntax error.
                return new PerfoError
                {
                    Severity = PerfoErrorSeverity.Error,
                    Message = "Синтасическая ошибка в \"Призначной части\" перфорации",
                    DomainObjectId = LineId
                };

            }
            // Null means the header passed every check and all its properties are set.
            return null;
        }

        /// <summary>
        /// Performs no checks, so errors only surface when Validate is called on the result.
        /// </summary>
        public static PerforationHeader Parse(string text)
        {
            return new PerforationHeader
            {
                Value = text
            };
        }

        #endregion Methods
    }


}
