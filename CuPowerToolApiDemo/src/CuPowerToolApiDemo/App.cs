/*
 * Empty WPF Application subclass that adds no startup logic of its own.
 */
using System.Windows;

namespace CuPowerToolApiDemo
{
    public class App : Application
    {
    }
}
