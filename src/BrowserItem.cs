/*
 * A list entry in a browser dialog, driven by its button. A press either toggles this item as the
 * dialog's selected item, or (on a quick repeat press, or when selection is off) clears the
 * selection and calls the subclass's Open. OnChanges repaints the button and label with the
 * selected or normal colors.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	public abstract class BrowserItem : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
	{
		public readonly RelayRef<BrowserDialog> Browser;

		public readonly Sync<colorX> SelectedColor;

		public readonly Sync<colorX> SelectedText;

		public readonly Sync<colorX> NormalColor;

		public readonly Sync<colorX> NormalText;

		/// <summary>
		/// World time of the last press that toggled selection. It is set to -1 after an opening
		/// press, so the next press is timed against that value instead.
		/// </summary>
		private double _lastPress;

		public Button Button => Slot.GetComponent<Button>();

		protected override void OnChanges()
		{
			if (!(Browser.Target == null))
			{
				Button button = Button;
				if (!(button == null))
				{
					if ((object)Browser.Target.SelectedItem.Target == (object)this)
					{
						button.SetColors(SelectedColor);
						if (button.Label != null)
						{
							button.Label.Color.Value = SelectedText.Value;
						}
					}
					else
					{
						button.SetColors(NormalColor);
						if (button.Label != null)
						{
							button.Label.Color.Value = NormalText.Value;
						}
					}
				}
			}
		}

		public void Pressed(IButton button, ButtonEventData eventData)
		{
			// Presses from users the dialog refuses are ignored and leave _lastPress unchanged.
			if (Browser.Target.CanInteract(base.LocalUser))
			{
				float doubleClickInterval = InteractionHandler.DoubleClickInterval;
				// With an interval of 0.3, a last press at 10.0 and a new press at 10.2, the gap
				// is 0.2, so the item opens; a press at 10.5 toggles selection instead.
				if (!(Time.WorldTime - _lastPress <= doubleClickInterval) && Browser.Target.AllowSelect.Value)
				{
					_lastPress = Time.WorldTime;
					if ((object)Browser.Target.SelectedItem.Target == (object)this)
					{
						Browser.Target.SelectedItem.Target = null;
					}
					else
					{
						Browser.Target.SelectedItem.Target = this;
					}
				}
				else
				{
					_lastPress = -1.0;
					Browser.Target.SelectedItem.Target = null;
					Open();
				}
			}
		}

		public void Pressing(IButton button, ButtonEventData eventData)
		{
		}

		public void Released(IButton button, ButtonEventData eventData)
		{
		}

		public abstract void Open();
	}
}
