/*
 * Operation kinds with fixed integer codes, from enNone at 0 up to enMerge at 5.
 */
namespace DataEntities
{ 
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public enum ENOperationType
    {
        enMerge = 5,
        enDelete = 4,
        enUpdate = 3,
        enInsert = 2,
        enSelect = 1,
        enNone = 0
    }
}
