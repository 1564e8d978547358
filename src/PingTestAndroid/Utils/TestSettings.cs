/*
 * Immutable pairing of a setting name with its integer value.
 */
namespace PingTestAndroid.Utils
{
    public class TestSettings
    {
        public string Name { get; }
        public int Value { get; }

        public TestSettings(string name, int value)
        {
            Name = name;
            Value = value;
        }
    }
}
