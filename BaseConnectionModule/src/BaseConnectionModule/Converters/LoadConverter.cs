/*
 * Maps each LoadClassEnum value to a localized description from CommonStrings for WPF bindings,
 * and maps description text back to the enum. Convert picks the text with a switch, and
 * ConvertBack compares the incoming text against the same five resource strings in turn. A value
 * that is not one of the five named members becomes an empty string in Convert, and text that
 * matches no resource string becomes STALE in ConvertBack.
 */
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using System;
using System.Windows.Data;

namespace BaseConnectionModule.Converters
{
    /// <summary>
    /// Konwerter obciążenia
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class LoadConverter : IValueConverter
    {
        /// <summary>
        /// Zamienia klasę obciążenia na opis
        /// </summary>
        /// <param name="value">Wartość zmiennej</param>
        /// <param name="targetType">Typ docelowy</param>
        /// <param name="parameter">Parametr</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Zwraca opis klasy obciążenia albo pusty łańcuch</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            LoadClassEnum type;
            String loadResult = String.Empty;

            try
            {

                // The unboxing cast runs before the null check, so a null, or a boxed value whose
                // type is neither LoadClassEnum nor its underlying type, throws here and is
                // handled by the catch below.
                type = (LoadClassEnum)value;
                if (value != null)
                {
                    if (value != String.Empty)
                    {
                        // Example: LoadClassEnum.STALE yields CommonStrings.LoadStale, while a
                        // numeric value outside the five named members falls to default and yields
                        // the empty string.
                        switch (type)
                        {
                            case LoadClassEnum.CHWILOWE:
                                loadResult = CommonStrings.LoadChwilowe;
                                break;
                            case LoadClassEnum.DLUGOTRWALE:
                                loadResult = CommonStrings.LoadDlugotrwale;
                                break;
                            case LoadClassEnum.KROTKOTRWALE:
                                loadResult = CommonStrings.LoadKrototrwale;
                                break;
                            case LoadClassEnum.SREDNIOTRWALE:
                                loadResult = CommonStrings.LoadSredniotrwale;
                                break;
                            case LoadClassEnum.STALE:
                                loadResult = CommonStrings.LoadStale;
                                break;

                            default:
                                loadResult = String.Empty;
                                break;
                        }
                    }
                }
                else
                {
                    loadResult = String.Empty;
                }
            }
            catch(Exception e)
            {
                // Any exception from the cast ends up here, and loadResult keeps the String.Empty
                // it was given at its declaration, so the binding shows empty text.
                e.ToString();
            }

            return loadResult;
        }

        /// <summary>
        /// Zamienia opis na klasę obciążenia
        /// </summary>
        /// <param name="value">Wartość zmiennej</param>
        /// <param name="targetType">Typ docelowy</param>
        /// <param name="parameter">Parametr</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Zwraca klasę obciążenia</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Every branch below assigns resType, including the final else, so this starting value
            // is always replaced.
            LoadClassEnum resType = LoadClassEnum.KROTKOTRWALE;
            // The comparisons use case-sensitive ordinal string equality against the current
            // resource strings, checked in this order. The first equal string decides the result,
            // and text matching none of them gives STALE.
            if (value.ToString() == CommonStrings.LoadStale)
            {
                resType = LoadClassEnum.STALE;
            }
            else if (value.ToString() == CommonStrings.LoadChwilowe)
            {
                resType = LoadClassEnum.CHWILOWE;
            }
            else if (value.ToString() == CommonStrings.LoadKrototrwale)
            {
                resType = LoadClassEnum.KROTKOTRWALE;
            }
            else if (value.ToString() == CommonStrings.LoadSredniotrwale)
            {
                resType = LoadClassEnum.SREDNIOTRWALE;
            }
            else if (value.ToString() == CommonStrings.LoadDlugotrwale)
            {
                resType = LoadClassEnum.DLUGOTRWALE;
            }
            else
            {
                resType = LoadClassEnum.STALE;
            }

            return resType;
        }
    }
}
