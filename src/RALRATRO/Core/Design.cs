using System;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace RALRATRO.Core
{
	public static class Design
	{
		/// <summary>
		/// The site's DesignMode is used when a site exists; otherwise the call stack is searched
		/// for a type implementing IDesignerHost.
		/// </summary>
		public static bool InDesign(IComponent C)
		{
			Type designerType = typeof(IDesignerHost);
			if (C.Site != null)
				return C.Site.DesignMode;
			// Walk up the stack to see if form is being created within a designer.
			StackTrace stackTrace = new StackTrace();
			int n = stackTrace.FrameCount - 1;
			// Starts at frame 4 and skips the last frame.
			for (int i = 4; i < n; i++)
			{
				StackFrame aFrame = stackTrace.GetFrame(i);
				Type classType = aFrame.GetMethod().DeclaringType;
				if (designerType.IsAssignableFrom(classType))
					return true;
			}
			return false;
		}
	}
}
