/*
 * WPF application class for the demo; it adds no behavior.
 */
using System.Windows;

namespace VALBETORApiDemo
{
    public class App : Application
    {
    }
}
