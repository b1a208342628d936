namespace peldador.Utils.Typing
{
    /// <summary>
    /// How typed text reaches its target.
    /// </summary>
    public interface ITypingMethod
    {
        /// <summary>
        /// Types one more character.
        /// </summary>
        void Type(char character);

        /// <summary>
        /// Shows the whole string at once.
        /// </summary>
        void TypeAllString(string text);
    }
}
