// Stand-in for the phone head: starts the app on the text renderer, prints the current page after
// each step and reads one typed command (see the README).
using System;
using FenleTra.Platform;

var headless = new Headless();
var opened = 0;
string Run(Func<string> step)
{
    try { return step(); }
    catch (Exception e) { return "! error: " + e.Message; }
}

var failed = Run(() => { headless.Start(); return null; });
if (failed != null) Console.WriteLine(failed);
while (true)
{
    Console.WriteLine(Run(headless.Render));
    for (; opened < headless.Services.OpenedUris.Count; opened++)
        Console.WriteLine("opened " + headless.Services.OpenedUris[opened]);
    Console.Write("> ");
    var line = Console.ReadLine();
    if (line == null || line.Trim() == "quit") break;
    var error = Run(() => headless.Do(line));
    if (error != null) Console.WriteLine(error.StartsWith("!") ? error : "! " + error);
}
