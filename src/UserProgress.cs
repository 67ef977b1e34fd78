/*
 * Holds an integer-to-integer dictionary that starts empty on construction.
 */
using System.Collections.Generic;

public class UserProgress
{
    public Dictionary<int, int> Progress;

    public UserProgress()
    {
        Progress = new Dictionary<int, int>();
    }
}
