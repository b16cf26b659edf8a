/*
 * Lets radio buttons or check boxes bind to one enum property: each control passes an enum member
 * name as the converter parameter. Convert reports whether the bound value is that member, and
 * ConvertBack writes that member back when the control becomes checked.
 */
using System;
using System.Windows.Data;

namespace Layout.Utility.Converter
{
    public class EnumBooleanConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string parameterString = parameter as string;
            // Without a string parameter there is no member to compare against, so the binding
            // gets UnsetValue.
            if (parameterString == null)
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // Enum.IsDefined needs value to be a non-null enum. A value with no named member, such
            // as a combined flags value, gives UnsetValue rather than false.
            if (Enum.IsDefined(value.GetType(), value) == false)
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // The parameter must name a member of the value's enum type, or Enum.Parse throws. The
            // boxed enum values are then compared, so a parameter "Weekly" against a bound Weekly
            // gives true.
            object parameterValue = Enum.Parse(value.GetType(), parameterString);
            return parameterValue.Equals(value);
        }

        /// <summary>
        /// This returns the parameter's enum value unless value is false, so unchecking a control
        /// writes nothing back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string parameterString = parameter as string;
            if (parameterString == null)
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            if (value is bool && (bool)value == false)
            {
                return Binding.DoNothing;
            }

            // targetType is the bound property's enum type. A true or non-bool value parses the
            // parameter name into that type.
            return Enum.Parse(targetType, parameterString);
        }
    }
}
