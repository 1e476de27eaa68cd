// Stand-in for the Windows registry editor (regedit.exe), which is not there off Windows.
// "regedit.exe /s file.reg" imports a .reg file of the form that MainForm's Export writes:
// [HKEY_CURRENT_USER\...] sections with "name"=dword:xxxxxxxx and "name"="text" values,
// written through Microsoft.Win32.Registry so that they land where MainForm reads them.
using System;
using System.IO;
using Microsoft.Win32;

namespace Regedit {
    static class Program {
        private const string CurrentUser = "HKEY_CURRENT_USER\\";

        static int Main(string[] args) {
            string file = null;
            foreach (string arg in args) {
                // /s only asks for no confirmation, and this stand-in never asks.
                if (!arg.Equals("/s", StringComparison.OrdinalIgnoreCase)) {
                    file = arg;
                }
            }
            if (file == null) {
                Console.Error.WriteLine("usage: regedit /s file.reg");
                return 1;
            }

            RegistryKey key = null;
            foreach (string raw in File.ReadAllLines(file)) {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) {
                    if (key != null) {
                        key.Close();
                    }
                    string path = line.Substring(1, line.Length - 2);
                    // Only the current user's hive is imported.
                    key = path.StartsWith(CurrentUser) ? Registry.CurrentUser.CreateSubKey(path.Substring(CurrentUser.Length)) : null;
                } else if (key != null && line.StartsWith("\"")) {
                    int equals = line.IndexOf("\"=");
                    string name = line.Substring(1, equals - 1);
                    string value = line.Substring(equals + 2);
                    if (value.StartsWith("dword:")) {
                        // A dword is 32 bits in hex; ff008080 is the negative int of opaque teal.
                        key.SetValue(name, unchecked((int)Convert.ToUInt32(value.Substring(6), 16)), RegistryValueKind.DWord);
                    } else if (value.StartsWith("\"") && value.EndsWith("\"")) {
                        key.SetValue(name, value.Substring(1, value.Length - 2));
                    }
                }
            }
            if (key != null) {
                key.Close();
            }
            return 0;
        }
    }
}
