namespace Renvivik.Attributes {
    //------------------------------------------------------------------
    // Attribute Classes
    //==================================================================

    /// <summary>
    /// A property or class with this attribute signifies this function is for
    /// Unit Test Only.  Do not use in any other context.
    /// </summary>
    public class UnitTestOnly : System.Attribute {
        //----------------------------------------------------------------------
        // Class Variables
        //======================================================================
        private readonly string _note;
        //======================================================================

        //----------------------------------------------------------------------
        // Functions
        //======================================================================
        public UnitTestOnly(string note) => _note = note;
        //======================================================================
    }
}
