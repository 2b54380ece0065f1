using System;
using System.Management; 

// Base Classes for Status Information
public abstract class ResultDescription : System.Exception
{
    // counter for the number of related messages
    public static int _counter = 0;

    // array for message filtering flags 
    public static int[] ResultCounterFlags;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ResultDescription()
    {
        // Shared by every subclass, so ResultObject and CultureState instances add to one common
        // count.
        _counter++;
    }

    // return message count
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetObjectResult()
    {
        // With zero instances created the array is empty and slot 0 is left unset.
        ResultCounterFlags = new int[_counter];
        if (_counter > 0)
            ResultCounterFlags[0] = _counter;

        if (_counter > 1)
        {
            // Slot 1 exists only when the count is two or more.
            ResultCounterFlags[1] = 0;
        }
        return((int)_counter);
    }
 
    // return message count
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int GetResult()
    { 
        return(int)_counter;
    }

    private int resultID;
    public int ResultID
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return resultID; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { this.resultID = value; }
    }
}
