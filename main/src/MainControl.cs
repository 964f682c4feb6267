/*
 * Runs a CLRMain object on this control's window handle and passes each client-area resize to it
 * as a rectangle from the origin.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace main
{
	public class MainControl : Control
	{
		private IContainer components;
		public readonly ogl_clr.CLRMain Main;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		public MainControl()
		{
			InitializeComponent();
			// Reading Handle creates the window if it does not exist yet, so CLRMain is given a
			// live handle.
			this.Main = new ogl_clr.CLRMain(this.Handle);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (Main != null)
			{
				Main.SetPosition(0, 0, ClientRectangle.Width, ClientRectangle.Height);
			}
		}
	}
}
