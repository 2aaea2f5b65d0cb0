/*
 * Public enum of sixteen actions, numbered from zero to fifteen with no gaps.
 */
namespace Start
{
  public enum Actions
  {
    CALIBRATION = 0,
    LANGUAGES = 1,
    NETWORK = 2,
    EXP_LOG = 3,
    EXP_MPP = 4,
    START_UPD = 5,
    SW_UPD = 6,
    BKP = 7,
    RESTORE = 8,
    GHOST_BKP = 9,
    GHOST_RST = 10,
    FACTORY = 11,
    OPT_CARDS = 12,
    BSP_PATCH = 13,
    SEAL = 14,
    DISPLAY_ROTATION = 15,
  }
}
