using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// Finds registered controls by name and runs the subs of the library objects' events.
	/// </summary>
	public class CEnhancedObject
	{
		private b4p b;

		/// <summary>
		/// Each library object with its name, such as "_popup", so that MetapelEruim can tell
		/// which object raised an event.
		/// </summary>
		public Hashtable htShemotAzamim = new Hashtable();

		public CEnhancedObject(b4p b)
		{
			this.b = b;
		}

		/// <summary>
		/// The control registered as "_" plus name in lower case.
		/// </summary>
		public Control GetControlStringOrRef(string name)
		{
			return (Control)b.htControls["_" + name.ToLower(b4p.cul)];
		}

		/// <summary>
		/// The one handler of the library objects' events: runs the sub named after the sender
		/// and one of its events, such as "_popup_click" for _popup's Click.
		/// </summary>
		public void MetapelEruim(object sender, EventArgs e)
		{
			string name = (string)htShemotAzamim[sender];
			foreach (EventInfo ev in sender.GetType().GetEvents())
			{
				b4p.del0 sub = b.htSubs[name + "_" + ev.Name.ToLower(b4p.cul)] as b4p.del0;
				if (sub != null)
				{
					sub();
					return;
				}
			}
		}

		/// <summary>
		/// Runs name + "_selectionchanged" with the index and text of the item chosen in a list,
		/// where that sub exists. Index -1 is no selection and runs nothing.
		/// </summary>
		public void SelectionChanged(string name, int index, object item)
		{
			if (index != -1 && b.htSubs.Contains(name + "_selectionchanged"))
				((b4p.del2)b.htSubs[name + "_selectionchanged"])(index.ToString(b4p.cul), item.ToString());
		}

		/// <summary>
		/// Runs sub subName when the object registered as name raises eventName.
		/// </summary>
		public void AddRunTimeEvent(object control, string name, string eventName, string subName)
		{
			htShemotAzamim[control] = name;
			b.htSubs[name + "_" + eventName.ToLower(b4p.cul)] = b.htSubs[subName.ToLower(b4p.cul)];
			control.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).AddEventHandler(control, new EventHandler(MetapelEruim));
		}
	}
}
