/*
 * Holds one Access column's details as read-only values set once by the constructor. In the tests
 * an autoincrement ID column gives Type "Integer", Size 0 and IsNumeric true, and a required text
 * column gives "Var Char Unicode" with Size 50.
 */
namespace Excel2AccessAddIn
{
    /// <summary>
    /// What the grid shows and the import needs of one Access column.
    /// </summary>
    class SimpleFieldInfo
    {
        public SimpleFieldInfo(bool required, string name, string description, int size, string type, bool autoIncrement, bool isNumeric)
        {
            Required = required;
            Name = name;
            Description = description;
            Size = size;
            Type = type;
            AutoIncrement = autoIncrement;
            IsNumeric = isNumeric;
        }

        public bool Required { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public int Size { get; private set; }
        public string Type { get; private set; }
        public bool AutoIncrement { get; private set; }
        public bool IsNumeric { get; private set; }
    }
}
