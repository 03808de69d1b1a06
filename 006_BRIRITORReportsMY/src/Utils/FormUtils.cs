using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIRITOR.Reports.MY.Utils
{
	/// <summary>
	/// Form utilty functions
	/// </summary>
    public static class FormUtils
    {
		/// <summary>
		/// Retrieves the Control type specified from the parent control;
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="root"></param>
		/// <returns>IEnumerable of controls</returns>
		public static IEnumerable<T> GetControls<T>(this Control root) where T : Control
		{
			// Walks the tree depth first, yielding each control before its descendants; it is
			// lazy, so nothing is read until enumerated.
			foreach (Control control in root.Controls)
			{
				if (control is T item)
					yield return item;

				// Recurses into every child, matching or not, so a T nested inside a non-T
				// container is still found.
				foreach (T sub in GetControls<T>(control))
					yield return sub;
            }
		}
	}
}
