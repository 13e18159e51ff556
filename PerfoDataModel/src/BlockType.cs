/*
 * Block kinds and term codes; each term's value equals its suffix, Unknown is -1.
 */
namespace PerfoDataModel
{
    enum BlockType { Term = 0, Day = 1, Other = 2 }
    enum TermType { Unknown = -1, T_00 = 0, T_03 = 3, T_06 = 6, T_09 = 9, T_12 = 12, T_15 = 15, T_18 = 18, T_21 = 21 }
}
