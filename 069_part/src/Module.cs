using System;
using System.Diagnostics;

class Module {
    static int Main() {
        return main();
    }

    
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
      | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern uint _mainCRTStartup();
    
    /// <summary>
    /// Enabled is true only when the configuration gives switch "Value" a nonzero setting; a
    /// missing entry reads as disabled.
    /// </summary>
    public static int main()
    {
        BooleanSwitch bS1 = null;
        
        // Initialize a new instance of the BooleanSwitch class.
        bS1 = new BooleanSwitch("Value","");
     
        // Check the value of the BooleanSwitch.
        if(bS1.Enabled)
            Console.WriteLine("Enabled");
        else
            Console.WriteLine("Not enabled");
        // Always returns success, whatever the switch state.
        return 0;
    } // end method main
} // end class Module
