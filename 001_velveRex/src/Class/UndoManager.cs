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
        public void Back(EditorItems items)
        {
            // A deep copy is stored, so later edits to the live list do not change the snapshot.
            EditorItems ei = new EditorItems();
            ei.Assign(items);
            Add(ei);
            // Any snapshots after the current position stay in the list; the index simply moves to
            // the newest entry.
            index = Count - 1;
            Printevent();
        }

        /// 
        /// 步骤后退方法
        /// 
        public EditorItems Next()
        {
            index++;
            // Past the end the index is held at the last entry, so repeated calls keep returning
            // the newest snapshot. On an empty list it becomes -1 and null is returned.
            if (!(index < Count)) index = Count - 1;//到了集合的尾部
            if (index >= Count || index == -1)
            {
                Printevent();
                return null;
            }
            else
            {
                Printevent();
                return this[index];
            }
        }

        private void Printevent()
        {
            UndoOption uo = UndoOption.uoNULL;
            if (Count > 0)
            {
                // With one snapshot, index 0 matches first, so uoRedo is reported, not uoUndo. No
                // event is raised while the list is empty.
                if (index == 0) uo = UndoOption.uoRedo;
                else if (index == Count - 1) uo = UndoOption.uoUndo;
                else if (index > 0) uo = UndoOption.uoUndoRedo;
                if (Onundo != null) { Onundo(this, uo); }
            }
        }

        /// 
        /// 步骤前进方法
        /// 
        public EditorItems Prior()
        {
            EditorItems ei = null;
            // A negative index left by an earlier call is raised back to 0 before reading.
            if (index < 0) index = 0;
            if (!(index < Count))
            {
                Printevent();
                ei = null;
            }
            else
            {
                Printevent();
                ei = this[index];
            }
            // The decrement happens after reading, so the next call returns the entry one before;
            // from 0 it drops to -1, and the next call resets it and returns entry 0 again.
            index--;
            return ei;
        }

        public void Resume(EditorItems sourceitems, EditorItems descource)
        {
            // Assign already clears the target, so this Clear only repeats it.
            descource.Clear();
            descource.Assign(sourceitems);
        }
    }
}
