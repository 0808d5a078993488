// Stand-in for the UnbiasedTime plug-in: Now() is simply the machine's clock (DateTime.Now).
using System;

public class UnbiasedTime
{
    static readonly UnbiasedTime instance = new UnbiasedTime();

    public static UnbiasedTime Instance
    {
        get { return instance; }
    }

    public DateTime Now()
    {
        return DateTime.Now;
    }
}
