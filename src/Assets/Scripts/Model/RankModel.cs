/// <summary>
/// 排行
/// </summary>
public class RankModel
{
    /// <summary>
    /// rank is the only int; every other field, sex included, is a string.
    /// </summary>
    public int rank;
    public string iconType = "";
    public string icon = "";
    public string uname = "";
    public string sex = "";
    public string circleName = "";
    public string user_fighting_capacity = "";
}
