// Stand-in for the COM lookups of System.Runtime.InteropServices.Marshal, compiled into the Office
// programs only when they are built off Windows, where Mono has no COM. A type of the global
// namespace is found before one that a using directive imports, so the programs' own calls reach
// this class and attach to the stand-in Word and PowerPoint of this folder.
#nullable disable
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

static class Marshal
{
    static readonly Dictionary<string, Type> progIds = new Dictionary<string, Type>
    {
        ["Word.Application"] = typeof(StandIn.WordApplication),
        ["PowerPoint.Application"] = typeof(StandIn.PowerPointApplication),
    };

    /// <summary>
    /// Attaches to the running application, the one whose state file exists.
    /// </summary>
    public static object GetActiveObject(string progID)
    {
        if (!progIds.TryGetValue(progID, out Type type))
            throw new COMException("Invalid class string: " + progID, unchecked((int)0x800401F3));
        string statePath = StandIn.State.PathOf(type);
        if (!File.Exists(statePath))
            throw new COMException("Operation unavailable: " + progID + " is not running.", unchecked((int)0x800401E3));
        return JsonConvert.DeserializeObject(File.ReadAllText(statePath), type);
    }

    /// <summary>
    /// Word's class id gives the stand-in Word, which Activator.CreateInstance starts with no documents.
    /// </summary>
    public static Type GetTypeFromCLSID(Guid clsid)
    {
        if (clsid == new Guid("000209FF-0000-0000-C000-000000000046"))
            return typeof(StandIn.WordApplication);
        throw new COMException("Class not registered: " + clsid, unchecked((int)0x80040154));
    }
}

namespace StandIn
{
    /// <summary>
    /// A stand-in application's state is a JSON file, Word.json or PowerPoint.json, in the folder
    /// that OFFICE_STANDIN names: while it exists, the application is running.
    /// </summary>
    static class State
    {
        public static string PathOf(Type application) =>
            Path.Combine(Environment.GetEnvironmentVariable("OFFICE_STANDIN") ?? ".", application.Name.Replace("Application", ".json"));

        /// <summary>
        /// What a program changes is written back to the state file before the program ends.
        /// </summary>
        public static void SaveAtExit(object application) =>
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                if (!quit.Contains(application))
                    File.WriteAllText(PathOf(application.GetType()), JsonConvert.SerializeObject(application, Formatting.Indented));
            };

        static readonly List<object> quit = new List<object>();

        /// <summary>
        /// A quit application stops running: its state file is removed and not written again.
        /// </summary>
        public static void Quit(object application)
        {
            quit.Add(application);
            File.Delete(PathOf(application.GetType()));
        }
    }
}
