/*
 * Office tri-state flags; msoFalse follows msoTrue's -1, so it is 0.
 */
namespace NOfficeTxtFileLib
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse,
        msoCTrue = 1,
        msoTriStateToggle = -3,
        msoTriStateMixed = -2
    }
}
