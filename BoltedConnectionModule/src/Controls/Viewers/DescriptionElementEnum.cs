/*
 * Enumerates four description element kinds; None has value 0, so it is the default.
 */
namespace BoltedConnectionModule.Controls.Viewers
{
    public enum DescriptionElementEnum
    {
        None,
        E1Steel,
        E1Timber,
        E1Deck
    }
}
