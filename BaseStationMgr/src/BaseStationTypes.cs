namespace BaseStationMgr
{
    /// <summary>
    /// None is 0 and the rest count up from 1, so inserting a member shifts every later value.
    /// </summary>
    public enum BaseStationTypes
    {
        None = 0,
        KeyboardBaseStation = 1,
        RandomBaseStation,
        WelvaDexG2BaseStation,
        WelvaDexIQBaseStation,
        WelvaDexSRBaseStation,
        WelvaDexG3BaseStation,
        ReplyInteract,
        Meridia,
        Engage,
        InfoMantis,
        BlackBox,
        ReplyLeaf,
        WelvaDexAtivaBaseStation,
        // Keypad kinds that Session knows but that have no station in this version.
        INFOMANTIS_INFRARED,
        INFOMANTIS_RADIO,
        LUMICODE,
    }
}
