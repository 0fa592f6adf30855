/*
 * Numbers two forms: WorkOrder as 1 and ProjectGantt as 2.
 */
namespace LanroVio.VeldaTia.Enums
{
    public enum FormIDs
    {
        WorkOrder = 1,
        ProjectGantt = 2
    }
}
