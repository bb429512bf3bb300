/*
 * Lists the loop kinds a Macro can carry; NA, the first member, is the default value zero.
 */
namespace DradaLio.Engine.Schema
{
    public enum LoopType
    {
        NA,
        TB,
        VW,
        AL,
        PK,
        NP,
        FK,
        IX,
        UX,
        IN,
        NI,
        RO,
        NR,
        NU,
        NN,
        NT,
        TI,
        TP,
        FC,
        FS,
        FA,
        BF,
        AU,
        NB,
        CB,
        NC,
        VM,
        DC
    }
}
