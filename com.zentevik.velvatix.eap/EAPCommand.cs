/*
 * Bundles one command with the area it came from, a slot number and two untyped payloads, each
 * exposed through a plain get/set property. As a struct it is copied on assignment, so setting a
 * property on a copy leaves the original unchanged.
 */
namespace com.zentevik.velvatix.eap {
	public struct EAPCommand {
		private AreaType _cmdSource;
		private EAPCOMMANDS _eapCmd;
		private object _actionData;

		private object _baseData;
		private int _slotID;

		public int SlotID {
			get {
				return _slotID;
			}
			set {
				_slotID = value;
			}
		}

		/// <summary>
		/// The default struct value skips this constructor, leaving both enums at zero, the slot at
		/// 0 and both payloads null.
		/// </summary>
		public EAPCommand(EAPCOMMANDS command, AreaType source, object actionData, int SlotID, object baseData) {
			this._cmdSource = source;
			this._eapCmd = command;
			this._actionData = actionData;
			this._slotID = SlotID;
			this._baseData = baseData;
		}

		public AreaType CmdSource {
			get {
				return this._cmdSource;
			}
			set {
				this._cmdSource = value;
			}
		}

		public EAPCOMMANDS EAPCmd {
			get {
				return this._eapCmd;
			}
			set {
				this._eapCmd = value;
			}
		}

		public object ActionData {
			get {
				return this._actionData;
			}
			set {
				this._actionData = value;
			}
		}

		public object BaseData {
			get {
				return this._baseData;
			}
			set {
				this._baseData = value;
			}
		}
	}
}
