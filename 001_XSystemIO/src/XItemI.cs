/*
 * Pairs a name with an int value, both fixed at construction; EnumHelper builds one per enum
 * member.
 */
namespace XSystem
{
    /// <summary>
    /// A named int value.
    /// </summary>
    public class XItemI
    {
        public XItemI(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public int Value { get; private set; }
    }
}
