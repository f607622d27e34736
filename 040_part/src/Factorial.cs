/*
 * Stores an operand from 1 to 20 and, when DoWork runs, overwrites it with its factorial, so Value
 * gives the operand before DoWork and the result after.
 */
using System;

class Factorial 
{
    long m_value;
    public long Value 
    {
        get               
        {
            return m_value ;
        }
    }
    
    public Factorial( long v)
    {
        // Values outside 1 to 20 are rejected before any work starts; 21! overflows a long.
        if (v > 20)     
        {
            throw new ArgumentException(
                    "parameter must be between 1 and 20" );
        }

        if (v <= 0)     
        {
            throw new ArgumentException(
                    "parameter must be between 1 and 20" );
        }

        m_value = v;
    }

    public void DoWork ()
    {
        long      i;
        long      result = 1;
        long      lmax;

        lmax = m_value;
        // Value reads 0 while the loop runs; for lmax 5 the loop multiplies 1·2·3·4·5, giving 120.
        m_value = 0;

        for( i=1; i<=lmax; ++i ) 
        {
            result*=i;
        }

        m_value = result;
    }
}
