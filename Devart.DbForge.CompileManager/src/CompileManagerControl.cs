/*
 * A tool-window control that fills itself with a CompileManagerView and exposes it to the hosting
 * document, which forwards commands and the shortcut context to it. It reports no data to
 * serialize and is never modified, and its XML load and save methods throw NotSupportedException.
 */
using System;
using System.Xml;

using CompileManager;
using Devart.Shell;
using Devart.Shell.Controls;

internal class CompileManagerControl : ToolWindowControl, IDocumentViewControl
{
	private CompileManagerView view;
	private IDocument document;

	#region Constructors
	public CompileManagerControl()
	{
		this.view = new CompileManagerView() { Dock = System.Windows.Forms.DockStyle.Fill };
		this.Controls.Add(this.view);
	}
	#endregion

	#region Properties
	public CompileManagerView CompileManagerView
	{
		get
		{
			return this.view;
		}
	}
	public override string ShortcutContext 
	{
		get
		{
			return this.CompileManagerView.ShortcutContext;
		}
	}

	public IDocument Document
	{
		get
		{
			return this.document;
		}
		set
		{
			this.document = value;
		}
	}

	public bool HasDataToSerialize
	{
		get
		{
			return false;
		}
	}

	public bool Modified
	{
		get
		{
			// Always false, and assignments are ignored.
			return false;
		}
		set
		{
		}
	}
	#endregion 

	#region Events
	public event EventHandler Changed;
	#endregion

	#region Public
	public void LoadFromXml(XmlReader reader)
	{
		throw new NotSupportedException();
	}

	public void SaveToXml(XmlWriter writer, bool force = false)
	{
		throw new NotSupportedException();
	}
	#endregion
}
