/*
 * Contract for a keypad data validator configured through a digit-pattern string.
 */
namespace BaseStationMgr
{
    public interface IKeypadDataValidator
    {        
        void SetDigitPattern(string pattern);
    }
}
