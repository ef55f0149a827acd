using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;

namespace Freza.Helper
{
    public static class CommonValues
    {
        public const string NameProgram = "Freza";

        /// <summary>
        /// Начало строки подключения к БД Jet (.mdb); за ним следует полный путь к файлу
        /// </summary>
        public const string ConnectionStringJetOledb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

        /// <summary>
        /// Имя файла структуры фрезы для зубчатого колеса в %APPDATA%
        /// </summary>
        public const string NameHobGear = "frcStructure.bin";

        /// <summary>
        /// Начало имени правой части фрезы для зубчатого колеса; за ним следует язык и ".DC"
        /// </summary>
        public const string FilenameHobGearPartRight = "HobGearPartRight";

        /// <summary>
        /// Имя нижней части фрезы для зубчатого колеса на языке lang ("Ru", "En")
        /// </summary>
        public static string FilenameHobGearPartByLanguage(string lang)
        {
            return "HobGearPartBottom" + lang + ".DC";
        }

        /// <summary>
        /// Папка программы, где лежат её базы данных (DB)
        /// </summary>
        private static readonly string FolderDB = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\DB\\";

        /// <summary>
        /// БД фрезы для шлицевого вала
        /// </summary>
        public static readonly string ConnectionStringSplineLine = ConnectionStringJetOledb + FolderDB + "SplineLine.mdb";

        /// <summary>
        /// БД фрезы для архимедова червяка
        /// </summary>
        public static readonly string ConnectionStringArchimedWorm = ConnectionStringJetOledb + FolderDB + "ArchimedWorm.mdb";

        // Имена надписей основного штампа чертежа
        public const string PropertyStampDrawingName = "DrawingName";
        public const string PropertyStampDrawingNumber = "DrawingNumber";
        public const string PropertyStampMaterial = "Material";
        public const string PropertyStampCompany = "Company";
        public const string PropertyStampDeveloper = "Developer";
        public const string PropertyStampTester = "Tester";
        public const string PropertyStampTechTester = "TechTester";
        public const string PropertyStampNormTester = "NormTester";
        public const string PropertyStampApprover = "Approver";
        public const string PropertyStampChange = "Change";
        public const string PropertyStampPage = "Page";
        public const string PropertyStampNDoc = "NDoc";
        public const string PropertyStampSignature = "Signature";
        public const string PropertyStampDate = "Date";
        public const string PropertyStampLiter = "Liter";
        public const string PropertyStampWeight = "Weight";
        public const string PropertyStampScale = "Scale";
        public const string PropertyStampNoScale = "NoScale";
        public const string PropertyStampPage1 = "Page1";
        public const string PropertyStampTotalPages1 = "TotalPages1";

        /// <summary>
        /// дополняем строку до равной длине totalLength. Дополняем (выравниваем) справа пробелами
        /// </summary>
        /// <param name="text"></param>
        /// <param name="totalLength"></param>
        /// <returns></returns>
        public static string FillRightBySpaces(string text, int totalLength)
        {
            // Spaces are appended until the length reaches totalLength. Example: "ab" with totalLength = 4 becomes
            // "ab  ". A string already as long as totalLength or longer comes back unchanged.
            for (; text.Length < totalLength; text = text + " ")
            {
            }
            return text;
        }

        public static string RemoveLastAND(string text)
        {
            // Blank or whitespace-only input is returned as is, without trimming.
            if (text.Trim() == "")
            {
                return text;
            }
            text = text.Trim();
            text = text.EndsWith("AND", StringComparison.Ordinal) ? text.Substring(0, text.Length - 3).Trim() : text;
            return text.Trim();
        }

        /// <summary>
        /// на основе поиска по бинарному делению выдать ближаЙщее к target значение из массива values
        /// </summary>
        /// <param name="values"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static double NearestArrayValue_Get(double[] values, double target)
        {
            // values must be sorted ascending for Array.BinarySearch. An empty array returns 0.0, and
            // an exact hit returns target itself.
            if (values.Length != 0)
            {
                int index = Array.BinarySearch<double>(values, target);
                if (index < 0)
                {
                    // A miss returns the bitwise complement of the insertion index, and
                    // Math.Abs(index) - 1 recovers that index. Example: values = {1, 2, 4, 8}, target = 3
                    // gives -3, so upperIndex = 2 (value 4) and lowerIndex = 1 (value 2).
                    int upperIndex = Math.Abs(index) - 1;
                    int lowerIndex = upperIndex - 1;
                    if (values.Length <= upperIndex)
                    {
                        return values[values.Length - 1];
                    }
                    double upperValue = values[upperIndex];
                    double lowerValue = (lowerIndex < 0) ? upperValue : values[lowerIndex];
                    // On equal distance the upper neighbour wins. In that example 2 and 4 are both
                    // 1 away, and 4 is returned.
                    if (Math.Abs(upperValue - target) > Math.Abs(target - lowerValue))
                    {
                        return lowerValue;
                    }
                    return upperValue;
                }
                return target;
            }
            return 0.0;
        }
        public static DataTable ConvertToDataTable<T>(this IList<T> data)
        {
            // Adds one column per public property of T. Nullable properties get their underlying
            // type, because DataTable columns reject Nullable<T>.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            DataTable dataTable = new DataTable();
            foreach (PropertyDescriptor propertyDescriptor in properties)
            {
                dataTable.Columns.Add(propertyDescriptor.Name, Nullable.GetUnderlyingType(propertyDescriptor.PropertyType) ?? propertyDescriptor.PropertyType);
            }
            foreach (T item in data)
            {
                DataRow dataRow = dataTable.NewRow();
                foreach (PropertyDescriptor propertyDescriptor in properties)
                {
                    // Null property values are stored as DBNull.Value, which DataRow uses for
                    // missing data.
                    dataRow[propertyDescriptor.Name] = (propertyDescriptor.GetValue(item) ?? DBNull.Value);
                }
                dataTable.Rows.Add(dataRow);
            }
            return dataTable;
        }

        public static List<ErrorsToDisplay>
            ErrorsListClear_Prepare(List<ErrorsToDisplay> sourseErrorList, List<ErrorsToDisplay> newErrorList)
        {
            // The matches are copied with ToList before any removal, because changing the list
            // while enumerating it would throw. Contains uses Equals, and ErrorsToDisplay shows no
            // override, so only the very same instances are removed. The source list is changed in
            // place and also returned.
            var toRemove = sourseErrorList.Where(n => newErrorList.Contains(n)).ToList();
            foreach (var rem in toRemove)
            {
                sourseErrorList.Remove(rem);
            }

            return sourseErrorList;
        }



    }



}
