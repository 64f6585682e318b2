/*
 * Declares a generic callback that receives one DepthChanged record.
 */
namespace Search
{
  public delegate void DNotifyDepthChanged<T>(DepthChanged<T> dcRec);
}
