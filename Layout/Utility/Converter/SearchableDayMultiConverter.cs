/*
 * Decides whether a calendar cell date lies inside a SearchableRangeInfo range, using the
 * calendar's display mode to decide how coarse the comparison is. The multi-binding supplies the
 * cell date, the range and the mode at fixed positions. When months or years are shown, the range
 * start is rounded down so the cell holding the start still counts. ConvertBack throws, so the
 * binding can only run one way.
 */
using Layout.Operation;
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Layout.Utility.Converter
{
    public class SearchableDayMultiConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// These are indexes into values, so the MultiBinding must list its three bindings in this
        /// order.
        /// </summary>
        private static readonly int CURRENT_DATE = 0;
        private static readonly int SEARCHABLE_RANGE_INFO = 1;
        private static readonly int CURRENT_CALENDAR_MODE = 2;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool result = false;

            // A cell value that is not a DateTime becomes null. Every lifted comparison against
            // null is false, so the result stays false.
            var currentDateValue = values[CURRENT_DATE] as DateTime?;
            var searchableRangeInfo = values[SEARCHABLE_RANGE_INFO] as SearchableRangeInfo;
            var calendarMode =  values[CURRENT_CALENDAR_MODE] as CalendarMode?;


            // With no range information nothing is searchable, and false is returned.
            if (searchableRangeInfo != null)
            {

                if (calendarMode == CalendarMode.Year)
                {
                    // In Year mode each cell is a month. Moving the start back to day 1 lets the
                    // month that holds a start on, say, the 15th count when its cell date is the
                    // 1st.
                    var currentDate = new DateTime(searchableRangeInfo.SearchableStartDate.Year, searchableRangeInfo.SearchableStartDate.Month, 1);

                    if (currentDate <= currentDateValue && currentDateValue <= searchableRangeInfo.SearchableEndDate)
                    {
                        result = true;
                    }
                }
                else if (calendarMode == CalendarMode.Decade)
                {
                    // In Decade mode each cell is a year, so the start is moved to January 1 of
                    // its year. The end date is not rounded in either mode.
                    var currentDate = new DateTime(searchableRangeInfo.SearchableStartDate.Year, 1, 1);

                    if (currentDate <= currentDateValue && currentDateValue <= searchableRangeInfo.SearchableEndDate)
                    {
                        result = true;
                    }
                }
                else
                {
                    // Month mode, or a mode that is not set, compares the cell date with the exact
                    // inclusive range.
                    var startDate = searchableRangeInfo.SearchableStartDate;
                    var endDate = searchableRangeInfo.SearchableEndDate;

                    if (startDate <= currentDateValue && currentDateValue <= endDate)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the one-way direction is supported.
            throw new NotSupportedException();
        }
    }
}
