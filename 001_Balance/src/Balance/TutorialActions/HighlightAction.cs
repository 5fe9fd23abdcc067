/*
 * Tutorial action data for highlighting a UI object found by a locator, with an optional speech,
 * pointer, custom sub-actions and highlight back. The inspector hides the pointer settings when
 * doNotShowPointer is set. It shows the hole settings only with manualParameters, which itself
 * shows only with showHighlightBack.
 */
using System.Collections;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Highlight/UI Button")]
	public class HighlightAction : TutorialAction, ITutorialActionsContainer {
		public enum PointerType {
			Arrow,
			Glow
		}

		public Speech speech;

		public IHighlightActionObjectLocator target;

		public TutorialActionBase[] customActions;
		
		public bool doNotShowPointer;

		[InspectorHideIf("doNotShowPointer")]
		public PointerType pointerType;
		
		[InspectorHideIf("doNotShowPointer")]
		public Vector2 pointerOffset;

		[InspectorHideIf("doNotShowPointer")] 
		public float pointerAngle;

		[InspectorHideIf("doNotShowPointer")] 
		public float pointerScale = 1;

		public bool showHighlightBack;

		[InspectorShowIf("showHighlightBack")]
		public bool manualParameters;

		[InspectorShowIf("manualParameters")]
		public Vector2 holeOffset;

		[InspectorShowIf("manualParameters")]
		public Vector2 holeSize;

		/// <summary>
		/// The explicit implementation exposes customActions as subActions only through
		/// ITutorialActionsContainer, unchanged and possibly null.
		/// </summary>
		IEnumerable<TutorialActionBase> ITutorialActionsContainer.subActions { get { return this.customActions; } }
	}

}
