/*
 * Callback that receives an integer language code reported for a numeric id.
 */
namespace BaseStationMgr
{
    public interface IKeyLanguageCallBack
    {
         void OnKeyLanguageGet(int id, int language);
    }
}
