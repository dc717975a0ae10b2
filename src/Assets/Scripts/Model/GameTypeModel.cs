/// <summary>
/// 房间类型的消耗和奖励
/// </summary>
public class GameTypeModel
{
    /// <summary>
    /// Every value here, amounts included, is a string that defaults to empty, so callers must
    /// parse it before doing arithmetic.
    /// </summary>
    public string competition_hb_award_min = "";
    public string competition_hb_award_max = "";
    public string competition_hb_expend_integral = "";
    public string competition_integral_expend_gold = "";
    public string competition_integral_award_gold = "";
    public string award_integral_free = "";
    public string award_integral_free_vip = "";
    public string expend_silver_pk = "";
    public string expendSilver = "";
}
