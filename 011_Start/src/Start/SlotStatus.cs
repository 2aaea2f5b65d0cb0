/*
 * Internal enum of five slot states, from OK at zero to UNKNOW at four.
 */
namespace Start
{
  internal enum SlotStatus
  {
    OK = 0,
    REMOVE = 1,
    INSTALL = 2,
    REFRESH = 3,
    UNKNOW = 4,
  }
}
