/*
 * Two orientation values: horizontal is 1, vertical is 0.
 */
namespace KReport
{
    public enum ORIENT
    {
        ORIENT_HORIZONTAL = 1,
        /// <summary>
        /// Being zero, vertical is the default of any unset ORIENT.
        /// </summary>
        ORIENT_VERTICAL = 0
    }
}
