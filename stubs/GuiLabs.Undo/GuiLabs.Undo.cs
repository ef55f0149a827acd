// Stand-in for GuiLabs.Undo (the undo/redo library the drawing library records its actions in):
// only the members Freza and the DynamicGeometry stand-in call. ActionManager keeps two stacks of
// IAction: RecordAction runs an action and puts it on the undo stack, Undo/Redo move it between
// the stacks, and every change raises CollectionChanged.
using System;
using System.Collections.Generic;

namespace GuiLabs.Undo
{
    /// <summary>
    /// One undoable step: Execute does it (again), UnExecute takes it back.
    /// </summary>
    public interface IAction
    {
        void Execute();
        void UnExecute();
    }

    public class ActionManager
    {
        readonly Stack<IAction> undoStack = new Stack<IAction>();
        readonly Stack<IAction> redoStack = new Stack<IAction>();

        public event EventHandler CollectionChanged;

        /// <summary>
        /// Runs the action and makes it the next one to undo; whatever could be redone is dropped.
        /// </summary>
        public void RecordAction(IAction action)
        {
            action.Execute();
            undoStack.Push(action);
            redoStack.Clear();
            RaiseCollectionChanged();
        }

        public void Undo()
        {
            if (undoStack.Count == 0)
                return;
            IAction action = undoStack.Pop();
            action.UnExecute();
            redoStack.Push(action);
            RaiseCollectionChanged();
        }

        public void Redo()
        {
            if (redoStack.Count == 0)
                return;
            IAction action = redoStack.Pop();
            action.Execute();
            undoStack.Push(action);
            RaiseCollectionChanged();
        }

        /// <summary>
        /// The actions that Undo would take back, the most recent first.
        /// </summary>
        public IEnumerable<IAction> EnumUndoableActions()
        {
            return undoStack;
        }

        void RaiseCollectionChanged()
        {
            if (CollectionChanged != null)
                CollectionChanged(this, EventArgs.Empty);
        }
    }
}
