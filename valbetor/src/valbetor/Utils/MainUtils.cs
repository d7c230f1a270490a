/*
 * Declares MainUtils, an empty public class with no members or behavior.
 */
using System.Windows;
using Custom.PowerToolApi;
using System.Windows.Resources;
using System.Windows.Controls;

using System.Runtime.CompilerServices;

namespace VALBETOR.Utils
{
	public class MainUtils
	{
	}
}
