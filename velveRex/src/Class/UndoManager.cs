using System.Collections.Generic;

namespace Class
{
    public class UndoManager : List<EditorItems>
    {
        #region 事件
        public UndoEvent Onundo;
        #endregion

        #region field
        //表示操作的步骤
        private int index = 0;
        #endregion

        /// 
        /// 把一个值备份到集合中
        /// 
        public void Record(EditorItems items)
        {
            // A new change drops the states that were undone, which can no longer be redone.
            if (index + 1 < Count) RemoveRange(index + 1, Count - index - 1);
            // A deep copy is stored, so later edits to the live list do not change the snapshot.
            EditorItems ei = new EditorItems();
            ei.Assign(items);
            Add(ei);
            index = Count - 1;
            Printevent();
        }

        /// 
        /// 步骤后退方法
        /// 
        public EditorItems Next()
        {
            // After an undo or redo the shown state is the entry just past the index, so the state
            // to give back is two past it; at the newest state there is nothing to redo.
            if (index + 2 < Count)
            {
                index++;
                Printevent();
                return this[index + 1];
            }
            Printevent();
            return null;
        }

        private void Printevent()
        {
            UndoOption uo = UndoOption.uoNULL;
            bool canundo = index >= 0 && index < Count;
            bool canredo = index + 2 < Count;
            if (canundo && canredo) uo = UndoOption.uoUndoRedo;
            else if (canundo) uo = UndoOption.uoUndo;
            else if (canredo) uo = UndoOption.uoRedo;
            if (Onundo != null) { Onundo(this, uo); }
        }

        /// 
        /// 步骤前进方法
        /// 
        public EditorItems Prior(EditorItems current)
        {
            EditorItems ei = null;
            // At the newest entry the state after the last change is stored too, so that Next can
            // give it back.
            if (Count > 0 && index == Count - 1)
            {
                ei = new EditorItems();
                ei.Assign(current);
                Add(ei);
            }
            // A negative index left by an earlier call is raised back to 0 before reading.
            if (index < 0) index = 0;
            if (!(index < Count))
            {
                ei = null;
            }
            else
            {
                ei = this[index];
            }
            // The decrement happens after reading, so the next call returns the entry one before;
            // from 0 it drops to -1, and the next call resets it and returns entry 0 again.
            index--;
            Printevent();
            return ei;
        }

        public void Resume(EditorItems source, EditorItems target)
        {
            // Assign already clears the target, so this Clear only repeats it.
            target.Clear();
            target.Assign(source);
        }
    }
}
