using System;
using System.Collections.Generic;

namespace GuiLabs.Undo
{
    public interface IAction { }
    public class ActionManager
    {
        public event EventHandler CollectionChanged;
        public void Undo() { }
        public void Redo() { }
        public IEnumerable<IAction> EnumUndoableActions() { return null; }
    }
}
