/*
 * Defines an exception that carries the name of a missing variable. Also holds helpers that read a
 * whole file into bytes, tell whether a type name denotes a value type, and rewrite a LINQ to SQL
 * dbml file so that its columns skip update checks.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml;

namespace DradaLio.Engine.Components
{
    public class VariableNotExistException : System.Exception
    {
        public string Variable { get; private set; }

        public VariableNotExistException(string variable)
            :
            base(string.Format("variable {0} is not exist.", variable))
        {
            Variable = variable;
        }
    }

    /// <summary>
    /// Summary description for Utility
    /// </summary>
    public static class Utility
    {
        public static byte[] ReadBinaryFile(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (BinaryReader rd = new BinaryReader(fs))
            {
                // The buffer is sized to the whole file length before reading.
                byte[] bytes = new byte[fs.Length];
                rd.Read(bytes, 0, bytes.Length);
                return bytes;
            }
        }

        /// <summary>
        /// Two type names are answered false without being resolved. Any other name must be
        /// resolvable by Type.GetType; for example, "System.Int32" gives true.
        /// </summary>
        public static bool IsValueType(this string typeString)
        {
            if (typeString == "System.Data.Linq.Binary")
                return false;
            
            if (typeString == "System.Xml.Linq.XElement")
                return false;

            var type = Type.GetType(typeString);
            return type.IsValueType;
        }

        /// <summary>
        /// Every column of a table with no IsVersion column gets UpdateCheck="Never", and tables
        /// that have a version column are left as they are. Returns false only when saving fails,
        /// and errors while loading are thrown.
        /// </summary>
        public static bool AddUpdateCheckAttribute(string dbmlFilePath)
        {
            XNamespace xmlns = "http://schemas.microsoft.com/linqtosql/dbml/2007";
            XElement xml = XElement.Load(dbmlFilePath);

            var tables = xml.Elements(xmlns + "Table");
            foreach (var tbl in tables)
            {
                XElement type = tbl.Element(xmlns + "Type");
                var columns = type.Elements(xmlns + "Column");
                if (columns.Any(x => x.Attribute("IsVersion") != null) == false)
                {
                    foreach (var col in columns)
                    {
                        col.SetAttributeValue("UpdateCheck", "Never");
                    }
                }
            }
            try
            {
                xml.Save(dbmlFilePath);
                return true;
            }
            catch { return false; }
        }
    }
}
