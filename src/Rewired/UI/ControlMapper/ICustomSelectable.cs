/*
 * Declares what a custom selectable adds to cancel handling: a disabled-highlighted sprite, color
 * and animation trigger, four automatic-navigation flags, and a cancel event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Rewired.UI.ControlMapper {
	/// <summary>
	/// Implementers must also supply OnCancel, inherited from ICancelHandler.
	/// </summary>
	public interface ICustomSelectable : ICancelHandler {

		// Sprite

		Sprite disabledHighlightedSprite { get; set; }
				
		// Color
		
		Color disabledHighlightedColor { get; set; }
		
		// Animation Trigger
		
		string disabledHighlightedTrigger { get; set; }

		// Automatic navigation
		bool autoNavUp { get; set; }
		bool autoNavDown { get; set; }
		bool autoNavLeft { get; set; }
		bool autoNavRight { get; set; }
		
		// Events
		
		event UnityAction CancelEvent;
	}
}
