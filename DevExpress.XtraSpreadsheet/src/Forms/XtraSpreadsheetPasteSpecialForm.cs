/*
 * Builds the Paste Special dialog's list of paste formats from the commands inside the
 * paste-selection multi-command, and applies the chosen one. Each list entry carries a caption and
 * a paste command type. On apply, the chosen type is placed in a PasteSpecialInfo and handed to
 * the paste-special command. PasteSpecialInfo can later build a command of that type by
 * reflection, reading from the clipboard with every paste-special option set.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    using System;
    using System.Collections.Generic;
    using DevExpress.Office.Commands.Internal;
    using DevExpress.Utils;
    using DevExpress.Utils.Commands;
    using DevExpress.XtraSpreadsheet.Commands;
    using DevExpress.XtraSpreadsheet.Commands.Internal;
    using DevExpress.XtraSpreadsheet.Localization;

    public class PasteSpecialViewModel : ViewModelBase {
        readonly ISpreadsheetControl control;
        List<PasteSpecialListBoxItem> formats;
        PasteSpecialListBoxItem format;

        public PasteSpecialViewModel(ISpreadsheetControl control) {
            this.control = control;
            InitializeFormats();
        }

        public List<PasteSpecialListBoxItem> Formats {
            get { return formats; }
        }

        public PasteSpecialListBoxItem Format {
            get { return format; }
            set {
                // Entries compare equal by command type, so choosing another entry with the same
                // type raises no notification. Setting null while the selection is already null
                // still assigns and notifies.
                if(format != null && format.Equals(value))
                    return;
                format = value;
                OnPropertyChanged("Format");
            }
        }

        /// <summary>
        /// Lists only PasteCommandBase commands that can execute now and have a non-empty menu
        /// caption, in the multi-command's order. The first one becomes the default selection. The
        /// selection is null when none qualify or the control returns no multi-command.
        /// </summary>
        void InitializeFormats() {
            formats = new List<PasteSpecialListBoxItem>();
            MultiCommand multiCommand = control.CreateCommand(SpreadsheetCommandId.PasteSelection) as MultiCommand;
            if(multiCommand == null)
                return;
            CommandCollection commandCollection = multiCommand.Commands;
            int count = commandCollection.Count;
            for(int i = 0; i < count; i++) {
                PasteCommandBase pasteCommand = commandCollection[i] as PasteCommandBase;
                if(pasteCommand != null && pasteCommand.CanExecute() && !string.IsNullOrEmpty(pasteCommand.MenuCaption))
                    formats.Add(new PasteSpecialListBoxItem(pasteCommand.GetType(), pasteCommand.MenuCaption));
            }
            format = formats.Count > 0 ? formats[0] : null;
        }

        /// <summary>
        /// Does nothing when there is no selection, or when the control's command for this id is
        /// not a PasteSpecialCommand.
        /// </summary>
        public void ApplyChanges() {
            if(Format == null)
                return;
            PasteSpecialCommand command = control.CreateCommand(SpreadsheetCommandId.ShowPasteSpecialForm) as PasteSpecialCommand;
            if(command != null) {
                PasteSpecialInfo specialInfo = new PasteSpecialInfo() { PasteCommandType = Format.CommandType };
                command.PasteContent(specialInfo);
            }
        }
    }

    public class PasteSpecialListBoxItem {
        public PasteSpecialListBoxItem(Type commandType, string caption) {
            // The caption must be non-null and non-empty, or Guard throws.
            Guard.ArgumentIsNotNullOrEmpty(caption, "caption");
            Caption = caption;
            CommandType = commandType;
        }

        public Type CommandType { get; private set; }
        public string Caption { get; private set; }

        /// <summary>
        /// Equality uses only CommandType and ignores Caption, which matches GetHashCode.
        /// </summary>
        public override bool Equals(object obj) {
            PasteSpecialListBoxItem item = obj as PasteSpecialListBoxItem;
            if(item == null)
                return false;
            return item.CommandType == CommandType;
        }

        public override int GetHashCode() {
            return CommandType.GetHashCode();
        }

        public override string ToString() {
            return Caption;
        }
    }

    public class SpreadsheetClipboardPasteSource : ClipboardPasteSource, ISpreadsheetPasteSource {
        public SpreadsheetClipboardPasteSource() { }
    }

    public class PasteSpecialInfo {
        /// <summary>
        /// Defaults to the plain paste-selection command when no other type is chosen.
        /// </summary>
        Type pasteCommandType = typeof(PasteSelectionCommand);

        public Type PasteCommandType { get { return pasteCommandType; } set { pasteCommandType = value; } }

        internal PasteCommandBase CreateCommand(ISpreadsheetControl control) {
            return CreateCommand(control, PasteCommandType);
        }
        /// <summary>
        /// Needs a public constructor that takes exactly an ISpreadsheetControl and an
        /// IPasteSelectionParameters. A missing constructor, any exception during construction, or
        /// a type that does not derive from PasteCommandBase yields null.
        /// </summary>
        internal static PasteCommandBase CreateCommand(ISpreadsheetControl control, Type commandType) {
            try {
                System.Reflection.ConstructorInfo constructor = commandType.GetConstructor(new Type[] { typeof(ISpreadsheetControl), typeof(IPasteSelectionParameters) });
                if (constructor == null)
                    return null;
                PasteSelectionParameters parameters = new PasteSelectionParameters() { PasteSource = new SpreadsheetClipboardPasteSource(), PasteOptions = new DevExpress.XtraSpreadsheet.Model.ModelPasteSpecialOptions(DevExpress.XtraSpreadsheet.Model.ModelPasteSpecialFlags.All) };
                PasteCommandBase command = constructor.Invoke(new object[] { control, parameters }) as PasteCommandBase;
                return command;
            } catch {
                return null;
            }
        }
    }
}
