 /*
  * Requires implementers to expose NewTRuleName as a readable and writable string.
  */
 namespace CytaVik.QuataBex.ViewModels
{
    public interface ITRulesHost
    {
        string NewTRuleName { get; set; }
    }

}
