// The host's part: loads the menu scene, then takes a player's clicks, typed one a line as
// "Page Method [number]", and runs frames after each until nothing is left to invoke.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

Menuscene.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length < 2) continue;
    Type page = typeof(Upgradepage).Assembly.GetType(words[0]);
    MethodInfo method = page?.GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
    if (method == null)
    {
        Console.WriteLine("No page or method " + line);
        continue;
    }
    string camera = Camerax();
    try
    {
        object target = method.IsStatic ? null : page.GetField("Obj").GetValue(null);
        object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, words.Skip(2).Select(w => (object)int.Parse(w)).ToArray(), null);
        if (result != null) Console.WriteLine(words[1] + ": " + result);
        Engine.Run(1f);
    }
    catch (Exception e)
    {
        Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
    }
    if (Camerax() != camera) Console.WriteLine("Camera rig: x " + Camerax());
}

static string Camerax() => Upgradepage.Obj.Camparentobj.position.x.ToString("0.00");
