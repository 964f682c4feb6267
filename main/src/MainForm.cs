/*
 * Builds the viewer window, with a MainControl filling the left split panel and a checked list of
 * loaded .iv files on the right. Each opened file becomes an IV that loads itself into CLRMain
 * under the next number from nextIVindex. Removing an entry unloads it by that number. The list is
 * rebuilt from ivs after every add or remove. Each display toggle exists as both a toolbar button
 * and a View menu item that share one handler, which keeps both checks equal and passes the value
 * to CLRMain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ogl_clr;

namespace main
{
	public class MainForm : Form
	{
		private IContainer components;
		private Panel oglPanel;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private SplitContainer splitContainer1;
		private ToolStrip toolStrip1;
		private ToolStripMenuItem mapsToolStripMenuItem;
		private ToolStripMenuItem openMapToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripTextBox toolStripTextBox1;
		private ToolStripButton toolStripButton1;
		private ToolStripButton removeMapToolStripButton;
		private ToolStripContainer toolStripContainer1;
		private ToolStrip toolStrip2;
		private ToolStripButton visBackfaceCulling;
		private ToolStripDropDownButton toolStripDropDownButton1;
		private ToolStripMenuItem openMapToolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem exitToolStripMenuItem1;
		private ToolStripButton toolStripButton2;
		private ToolStripButton visEdgeHighlight;
		private ToolStripDropDownButton toolStripDropDownButton2;
		private ToolStripMenuItem resetViewToolStripMenuItem;
		private ToolStripMenuItem visBackfaceCulling2;
		private ToolStripMenuItem visEdgeHighlight2;
		private ToolStripSeparator toolStripSeparator2;
		private CheckedListBox maps;
		private ToolStripButton visBoundingbox;
		private ToolStripMenuItem visBoundingBox2;
		private ToolStripButton visUseFog;
		private ToolStripMenuItem visUseFog2;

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
			this.oglPanel = new Panel();
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.maps = new CheckedListBox();
			this.toolStrip1 = new ToolStrip();
			this.toolStripButton1 = new ToolStripButton();
			this.removeMapToolStripButton = new ToolStripButton();
			this.splitContainer1 = new SplitContainer();
			this.mapsToolStripMenuItem = new ToolStripMenuItem();
			this.openMapToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolStripTextBox1 = new ToolStripTextBox();
			this.toolStripContainer1 = new ToolStripContainer();
			this.toolStrip2 = new ToolStrip();
			this.toolStripDropDownButton1 = new ToolStripDropDownButton();
			this.openMapToolStripMenuItem2 = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.exitToolStripMenuItem1 = new ToolStripMenuItem();
			this.toolStripDropDownButton2 = new ToolStripDropDownButton();
			this.resetViewToolStripMenuItem = new ToolStripMenuItem();
			this.visBackfaceCulling2 = new ToolStripMenuItem();
			this.visEdgeHighlight2 = new ToolStripMenuItem();
			this.visBoundingBox2 = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolStripButton2 = new ToolStripButton();
			this.visBackfaceCulling = new ToolStripButton();
			this.visEdgeHighlight = new ToolStripButton();
			this.visBoundingbox = new ToolStripButton();
			this.visUseFog = new ToolStripButton();
			this.visUseFog2 = new ToolStripMenuItem();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// oglPanel
			// 
			this.oglPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.oglPanel.Dock = DockStyle.Fill;
			this.oglPanel.Location = new Point(0, 0);
			this.oglPanel.Margin = new Padding(0);
			this.oglPanel.Name = "oglPanel";
			this.oglPanel.Size = new Size(435, 471);
			this.oglPanel.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Dock = DockStyle.Fill;
			this.tabControl1.Location = new Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(204, 471);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.maps);
			this.tabPage1.Controls.Add(this.toolStrip1);
			this.tabPage1.Location = new Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new Padding(3);
			this.tabPage1.Size = new Size(196, 445);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Maps";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// maps
			// 
			this.maps.CheckOnClick = true;
			this.maps.Dock = DockStyle.Fill;
			this.maps.FormattingEnabled = true;
			this.maps.IntegralHeight = false;
			this.maps.Location = new Point(3, 28);
			this.maps.Name = "maps";
			this.maps.Size = new Size(190, 414);
			this.maps.TabIndex = 1;
			this.maps.SelectedIndexChanged += new EventHandler(this.maps_SelectedIndexChanged);
			this.maps.ItemCheck += new ItemCheckEventHandler(this.maps_ItemCheck);
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripButton1,
				this.removeMapToolStripButton});
			this.toolStrip1.Location = new Point(3, 3);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(190, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::main.Properties.Resources.list_add_3;
			this.toolStripButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new Size(23, 22);
			this.toolStripButton1.Text = "Add";
			this.toolStripButton1.Click += new EventHandler(this.OpenMap);
			// 
			// removeMapToolStripButton
			// 
			this.removeMapToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.removeMapToolStripButton.Enabled = false;
			this.removeMapToolStripButton.Image = global::main.Properties.Resources.list_remove_3;
			this.removeMapToolStripButton.ImageTransparentColor = Color.Magenta;
			this.removeMapToolStripButton.Name = "removeMapToolStripButton";
			this.removeMapToolStripButton.Size = new Size(23, 22);
			this.removeMapToolStripButton.Text = "Remove";
			this.removeMapToolStripButton.Click += new EventHandler(this.removeMapToolStripButton_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.FixedPanel = FixedPanel.Panel2;
			this.splitContainer1.Location = new Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.oglPanel);
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			this.splitContainer1.Size = new Size(647, 471);
			this.splitContainer1.SplitterDistance = 435;
			this.splitContainer1.SplitterWidth = 8;
			this.splitContainer1.TabIndex = 3;
			// 
			// mapsToolStripMenuItem
			// 
			this.mapsToolStripMenuItem.Name = "mapsToolStripMenuItem";
			this.mapsToolStripMenuItem.Size = new Size(48, 20);
			this.mapsToolStripMenuItem.Text = "Maps";
			// 
			// openMapToolStripMenuItem
			// 
			this.openMapToolStripMenuItem.Name = "openMapToolStripMenuItem";
			this.openMapToolStripMenuItem.Size = new Size(160, 22);
			this.openMapToolStripMenuItem.Text = "Open map ...";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(157, 6);
			// 
			// toolStripTextBox1
			// 
			this.toolStripTextBox1.Name = "toolStripTextBox1";
			this.toolStripTextBox1.Size = new Size(100, 23);
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
			this.toolStripContainer1.ContentPanel.Size = new Size(647, 471);
			this.toolStripContainer1.Dock = DockStyle.Fill;
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Location = new Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			this.toolStripContainer1.Size = new Size(647, 496);
			this.toolStripContainer1.TabIndex = 4;
			this.toolStripContainer1.Text = "toolStripContainer1";
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Dock = DockStyle.None;
			this.toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange(new ToolStripItem[] {
				this.toolStripDropDownButton1,
				this.toolStripDropDownButton2,
				this.toolStripSeparator2,
				this.toolStripButton2,
				this.visBackfaceCulling,
				this.visEdgeHighlight,
				this.visBoundingbox,
				this.visUseFog});
			this.toolStrip2.Location = new Point(3, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new Size(528, 25);
			this.toolStrip2.TabIndex = 0;
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] {
				this.openMapToolStripMenuItem2,
				this.toolStripSeparator3,
				this.exitToolStripMenuItem1});
			this.toolStripDropDownButton1.Image = (Image)resources.GetObject("toolStripDropDownButton1.Image");
			this.toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new Size(44, 22);
			this.toolStripDropDownButton1.Text = "Map";
			// 
			// openMapToolStripMenuItem2
			// 
			this.openMapToolStripMenuItem2.Name = "openMapToolStripMenuItem2";
			this.openMapToolStripMenuItem2.ShortcutKeys = Keys.F3;
			this.openMapToolStripMenuItem2.Size = new Size(161, 22);
			this.openMapToolStripMenuItem2.Text = "Open map ...";
			this.openMapToolStripMenuItem2.Click += new EventHandler(this.OpenMap);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(158, 6);
			// 
			// exitToolStripMenuItem1
			// 
			this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
			this.exitToolStripMenuItem1.Size = new Size(161, 22);
			this.exitToolStripMenuItem1.Text = "Exit";
			this.exitToolStripMenuItem1.Click += new EventHandler(this.Exit);
			// 
			// toolStripDropDownButton2
			// 
			this.toolStripDropDownButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton2.DropDownItems.AddRange(new ToolStripItem[] {
				this.resetViewToolStripMenuItem,
				this.visBackfaceCulling2,
				this.visEdgeHighlight2,
				this.visBoundingBox2,
				this.visUseFog2});
			this.toolStripDropDownButton2.Image = (Image)resources.GetObject("toolStripDropDownButton2.Image");
			this.toolStripDropDownButton2.ImageTransparentColor = Color.Magenta;
			this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
			this.toolStripDropDownButton2.Size = new Size(45, 22);
			this.toolStripDropDownButton2.Text = "View";
			// 
			// resetViewToolStripMenuItem
			// 
			this.resetViewToolStripMenuItem.Name = "resetViewToolStripMenuItem";
			this.resetViewToolStripMenuItem.ShortcutKeys = Keys.F5;
			this.resetViewToolStripMenuItem.Size = new Size(179, 22);
			this.resetViewToolStripMenuItem.Text = "Reset view";
			this.resetViewToolStripMenuItem.Click += new EventHandler(this.ResetView);
			// 
			// visBackfaceCulling2
			// 
			this.visBackfaceCulling2.Name = "visBackfaceCulling2";
			this.visBackfaceCulling2.ShortcutKeys = Keys.F6;
			this.visBackfaceCulling2.Size = new Size(179, 22);
			this.visBackfaceCulling2.Text = "Backface culling";
			this.visBackfaceCulling2.Click += new EventHandler(this.visBackfaceCulling_Click);
			// 
			// visEdgeHighlight2
			// 
			this.visEdgeHighlight2.Name = "visEdgeHighlight2";
			this.visEdgeHighlight2.ShortcutKeys = Keys.F7;
			this.visEdgeHighlight2.Size = new Size(179, 22);
			this.visEdgeHighlight2.Text = "Edge highlight";
			this.visEdgeHighlight2.Click += new EventHandler(this.visEdgeHighlight_Click);
			// 
			// visBoundingBox2
			// 
			this.visBoundingBox2.Name = "visBoundingBox2";
			this.visBoundingBox2.ShortcutKeys = Keys.F8;
			this.visBoundingBox2.Size = new Size(179, 22);
			this.visBoundingBox2.Text = "Bounding box";
			this.visBoundingBox2.Click += new EventHandler(this.visBoundingbox_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.Image = (Image)resources.GetObject("toolStripButton2.Image");
			this.toolStripButton2.ImageTransparentColor = Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new Size(82, 22);
			this.toolStripButton2.Text = "Reset view";
			this.toolStripButton2.Click += new EventHandler(this.ResetView);
			// 
			// visBackfaceCulling
			// 
			this.visBackfaceCulling.Image = (Image)resources.GetObject("visBackfaceCulling.Image");
			this.visBackfaceCulling.ImageTransparentColor = Color.Magenta;
			this.visBackfaceCulling.Name = "visBackfaceCulling";
			this.visBackfaceCulling.Size = new Size(113, 22);
			this.visBackfaceCulling.Text = "Backface culling";
			this.visBackfaceCulling.Click += new EventHandler(this.visBackfaceCulling_Click);
			// 
			// visEdgeHighlight
			// 
			this.visEdgeHighlight.Image = (Image)resources.GetObject("visEdgeHighlight.Image");
			this.visEdgeHighlight.ImageTransparentColor = Color.Magenta;
			this.visEdgeHighlight.Name = "visEdgeHighlight";
			this.visEdgeHighlight.Size = new Size(104, 22);
			this.visEdgeHighlight.Text = "Edge highlight";
			this.visEdgeHighlight.Click += new EventHandler(this.visEdgeHighlight_Click);
			// 
			// visBoundingbox
			// 
			this.visBoundingbox.Image = (Image)resources.GetObject("visBoundingbox.Image");
			this.visBoundingbox.ImageTransparentColor = Color.Magenta;
			this.visBoundingbox.Name = "visBoundingbox";
			this.visBoundingbox.Size = new Size(53, 22);
			this.visBoundingbox.Text = "BBox";
			this.visBoundingbox.Click += new EventHandler(this.visBoundingbox_Click);
			// 
			// visUseFog
			// 
			this.visUseFog.Image = (Image)resources.GetObject("visUseFog.Image");
			this.visUseFog.ImageTransparentColor = Color.Magenta;
			this.visUseFog.Name = "visUseFog";
			this.visUseFog.Size = new Size(47, 22);
			this.visUseFog.Text = "Fog";
			this.visUseFog.Click += new EventHandler(this.visUseFog_Click);
			// 
			// visUseFog2
			// 
			this.visUseFog2.Name = "visUseFog2";
			this.visUseFog2.ShortcutKeys = Keys.F9;
			this.visUseFog2.Size = new Size(179, 22);
			this.visUseFog2.Text = "Fog";
			this.visUseFog2.Click += new EventHandler(this.visUseFog_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(647, 496);
			this.Controls.Add(this.toolStripContainer1);
			this.Name = "MainForm";
			this.Text = "Dark Souls Map Viewer 0.1";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Pairs one file with the index CLRMain knows it by. Name, shown in the list through
		/// ToString, is the file name without its extension, so C:\maps\a.iv appears as a.
		/// </summary>
		class IV
		{
			readonly CLRMain main;
			bool visible = false;
			public readonly string Name;
			public readonly string Path;
			public readonly int Index;
			public IV(CLRMain main, string path, int index)
			{
				this.main = main;
				this.Index = index;
				this.Path = path;
				this.Name = System.IO.Path.GetFileNameWithoutExtension(path);
				this.visible = true;
				// Loading happens in the constructor, so creating an IV is what sends the file to
				// CLRMain.
				main.LoadIV(this.Index, this.Path);
			}
			public bool Visible
			{
				get { return visible; }
				set
				{
					visible = value;
					main.SetIVVisible(Index, visible);
				}
			}
			public void Unload()
			{
				main.UnloadIV(this.Index);
			}
			public override string ToString()
			{
				return Name;
			}
		}
		List<IV> ivs = new List<IV>();
		MainControl main;
		public MainForm()
		{
			InitializeComponent();
			main = new MainControl();
			main.Dock = DockStyle.Fill;
			oglPanel.Controls.Add(main);

			// Both copies of each toggle start from the renderer's current settings.
			visBackfaceCulling.Checked = visBackfaceCulling2.Checked = main.Main.GetCullBackfaces();
			visEdgeHighlight.Checked = visEdgeHighlight2.Checked = main.Main.GetEdgeHighlight();
			visBoundingbox.Checked = visBoundingBox2.Checked = main.Main.GetShowBoundingBox();
			visUseFog.Checked = visUseFog2.Checked = main.Main.GetUseFog();
		}
		void UpdateUI()
		{
			maps.BeginUpdate();
			maps.Items.Clear();
			foreach (var item in ivs)
			{
				var index = maps.Items.Add(item);
				maps.SetItemChecked(index, item.Visible);
			}
			maps.EndUpdate();
		}
		#region Menu items
		/// <summary>
		/// Only ever increases, so the index of a removed map is not handed out again.
		/// </summary>
		int nextIVindex = 0;
		void Exit(object sender, EventArgs e)
		{
			Close();
		}
		void OpenMap(object sender, EventArgs e)
		{
			var dialog = new OpenFileDialog();
			dialog.Title = "Open map";
			dialog.Multiselect = true;
			dialog.CheckFileExists = true;
			dialog.CheckPathExists = true;
			dialog.DefaultExt = "*.iv";
			dialog.Filter = "iv files (*.iv)|*.iv";

			bool newmap = false;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				foreach (var file in dialog.FileNames)
				{
					IV iv = new IV(this.main.Main, file, nextIVindex++);
					// This is true only when the list was empty before the first chosen file, so
					// the view resets after maps are added to an empty list.
					if (ivs.Count == 0)
						newmap = true;
					ivs.Add(iv);
				}
			}
			dialog.Dispose();
			// Runs even when the dialog is cancelled, which rebuilds the list unchanged.
			UpdateUI();
			if (newmap) main.Main.ResetView();
		}
		void ResetView(object sender, EventArgs e)
		{
			this.main.Main.ResetView();
		}
		#endregion
		private void removeMapToolStripButton_Click(object sender, EventArgs e)
		{
			if (maps.SelectedIndex >= 0)
			{
				IV iv = maps.SelectedItem as IV;
				// The map is unloaded from CLRMain before it leaves ivs, and then the list is
				// rebuilt without it.
				iv.Unload();
				ivs.Remove(iv);
				UpdateUI();
			}
		}
		private void maps_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.removeMapToolStripButton.Enabled = maps.SelectedIndex >= 0;
		}
		private void visBackfaceCulling_Click(object sender, EventArgs e)
		{
			// Flips from the toolbar button's state, so a click on either copy toggles both the
			// same way.
			visBackfaceCulling.Checked = visBackfaceCulling2.Checked = !visBackfaceCulling.Checked;
			main.Main.SetCullBackfaces(visBackfaceCulling.Checked);
		}
		private void visEdgeHighlight_Click(object sender, EventArgs e)
		{
			visEdgeHighlight.Checked = visEdgeHighlight2.Checked = !visEdgeHighlight.Checked;
			main.Main.SetEdgeHighlight(visEdgeHighlight.Checked);
		}
		/// <summary>
		/// ItemCheck fires before the check state changes, so GetItemChecked still returns the old
		/// value and its negation is the new one. During UpdateUI the list has just been cleared,
		/// so SelectedIndex is -1 and the SetItemChecked calls there leave visibility alone.
		/// </summary>
		private void maps_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (maps.SelectedIndex >= 0)
			{
				IV iv = maps.SelectedItem as IV;
				iv.Visible = !maps.GetItemChecked(maps.SelectedIndex);
			}
		}
		private void visBoundingbox_Click(object sender, EventArgs e)
		{
			visBoundingbox.Checked = visBoundingBox2.Checked = !visBoundingbox.Checked;
			main.Main.SetShowBoundingBox(visBoundingbox.Checked);
		}
		private void visUseFog_Click(object sender, EventArgs e)
		{
			visUseFog.Checked = visUseFog2.Checked = !visUseFog.Checked;
			main.Main.SetUseFog(visUseFog.Checked);
		}
	}
}
