/*
 * Public enum where zero to five are expansion kinds and two negative values sit below them.
 */
namespace Start
{
  public enum OptType
  {
    WRONG_REGISTRY = -2,
    INVALID_EXP = -1,
    ESPANSIONE_6OUPUT_4INPUT = 0,
    ESPANSIONE_SERIALE = 1,
    ESPANSIONE_HMS = 2,
    ESPANSIONE_DAC_ADC_IMPCOUNT = 3,
    ESPANSIONE_AUDIO = 4,
    ESPANSIONE_12OUPUT_8INPUT = 5,
  }
}
