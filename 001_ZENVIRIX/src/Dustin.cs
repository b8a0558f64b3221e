/*
 * Sample object whose constructor sets fixed name, age and link values that outside code can read
 * but not change.
 */
using UnityEngine;

public class Dustin
{
    public Dustin()
    {
        Name = "Jane Sample";
        Age = 34;
        Url = "http://www.sample-author.example";
    }

    public string Name { get; private set; }
    public int Age { get; private set; }
    public string Url { get; private set; }
}
