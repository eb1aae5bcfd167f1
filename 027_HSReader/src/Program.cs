/*
 * Launches regist.bat from the data folder beside the executable and waits until it exits.
 */
using System; 
using Microsoft.Win32; 
using System.Diagnostics; 

namespace HSReader { 
    class Program{ 
        static void Main( string[] args ){ 
            Process reg = new Process(); 
            reg.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory + "data"; 
            reg.StartInfo.FileName = "regist.bat"; 
            reg.Start(); 
            // Blocks Main so the program ends only after the script has finished.
            reg.WaitForExit(); 

        } 
    } 
} 
