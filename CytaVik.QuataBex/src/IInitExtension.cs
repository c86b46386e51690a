/*
 * Turns a string key into a newly created IInit by comparing it against a fixed chain of names and
 * building the type paired with the first match. Every call creates a new instance, and nothing is
 * cached or shared between callers. A key that matches no branch gets a VWXML instead. Since == on
 * a null string is simply false, null also ends there. The method therefore never returns null and
 * never throws for an unknown key.
 */
namespace CytaVik.QuataBex; // extension

public static class IInitExtension
{
    /// <summary>
    /// A new initializer needs its own branch placed before the final else; otherwise its key
    /// silently falls through to VWXML. The keys are all distinct, so reordering branches changes
    /// only how many comparisons a lookup takes, not which type is built.
    /// </summary>
    public static IInit InitVWMP(string NewVWMP)
    {
        // The comparisons are exact and case sensitive, so "ralbero" does not match "RALBERO".
        IInit? Initializer = null;

        // Each failed test moves on to the next branch, so reaching VWDL or the fallback takes 41
        // comparisons.
        if (NewVWMP == "RALBERO")
        {
            Initializer = new RALBERO();
        }
        else if (NewVWMP == "ZENLANOR")
        {
            Initializer = new ZENLANOR();
        }
        else if (NewVWMP == "VWBA")
        {
            Initializer = new VWBA();
        }
        else if (NewVWMP == "VWBD")
        {
            Initializer = new VWBD();
        }
        else if (NewVWMP == "VWBH")
        {
            Initializer = new VWBH();
        }
        else if (NewVWMP == "VWBK")
        {
            Initializer = new VWBK();
        }
        else if (NewVWMP == "VWBF")
        {
            Initializer = new VWBF();
        }
        else if (NewVWMP == "VWBM")
        {
            Initializer = new VWBM();
        }
        else if (NewVWMP == "VWBN")
        {
            Initializer = new VWBN();
        }
        else if (NewVWMP == "VWBP")
        {
            Initializer = new VWBP();
        }
        else if (NewVWMP == "VWCA")
        {
            Initializer = new VWCA();
        }
        else if (NewVWMP == "VWCB")
        {
            Initializer = new VWCB();
        }
        else if (NewVWMP == "VWCD")
        {
            Initializer = new VWCD();
        }
        else if (NewVWMP == "VWDG")
        {
            Initializer = new VWDG();
        }
        else if (NewVWMP == "VWEG")
        {
            Initializer = new VWEG();
        }
        else if (NewVWMP == "VWEI")
        {
            Initializer = new VWEI();
        }
        else if (NewVWMP == "VWGA")
        {
            Initializer = new VWGA();
        }
        else if (NewVWMP == "VWGD")
        {
            Initializer = new VWGD();
        }

        else if (NewVWMP == "VWHA")
        {
            Initializer = new VWHA();
        }
        else if (NewVWMP == "VWHD")
        {
            Initializer = new VWHD();
        }
        else if (NewVWMP == "VWIG")
        {
            Initializer = new VWIG();
        }
        else if (NewVWMP == "VWLE")
        {
            Initializer = new VWLE();
        }
        else if (NewVWMP == "VWLA")
        {
            Initializer = new VWLA();
        }
        else if (NewVWMP == "VWLB")
        {
            Initializer = new VWLB();
        }
        else if (NewVWMP == "VWLC")
        {
            Initializer = new VWLC();
        }
        else if (NewVWMP == "VWLD")
        {
            Initializer = new VWLD();
        }
        else if (NewVWMP == "VWLF")
        {
            Initializer = new VWLF();
        }
        else if (NewVWMP == "VWLG")
        {
            Initializer = new VWLG();
        }
        else if (NewVWMP == "PerimeterPoint")
        {
            Initializer = new PerimeterPoint();
        }
        else if (NewVWMP == "ExtendedEdgePoint")
        {
            Initializer = new ExtendedEdgePoint();
        }
        else if (NewVWMP == "VWMA")
        {
            Initializer = new VWMA();
        }
        else if (NewVWMP == "VWMB")
        {
            Initializer = new VWMB();
        }
        else if (NewVWMP == "VWMC")
        {
            Initializer = new VWMC();
        }
        else if (NewVWMP == "VWMD")
        {
            Initializer = new VWMD();
        }
        else if (NewVWMP == "VWNA")
        {
            Initializer = new VWNA();
        }
        else if (NewVWMP == "VWOA")
        {
            Initializer = new VWOA();
        }
        else if (NewVWMP == "VWCK")
        {
            // VWCK, VWEK and VWGK come after the types they derive from, which is harmless because
            // every test is exact. Each of these keys builds its own subclass, not the base.
            Initializer = new VWCK();
        }
        else if (NewVWMP == "VWEK")
        {
            Initializer = new VWEK();
        }
        else if (NewVWMP == "VWGK")
        {
            Initializer = new VWGK();
        }
        else if (NewVWMP == "VWHK")
        {
            Initializer = new VWHK();
        }
        else if (NewVWMP == "VWDL")
        {
            Initializer = new VWDL();
        }
        else
        {
            // A key such as "VWZZ", which no branch above tests, gets a VWXML here. A caller can
            // only tell that the key was unknown by checking the type it gets back.
            Initializer = new VWXML();
        }

        return Initializer;
    }
}
