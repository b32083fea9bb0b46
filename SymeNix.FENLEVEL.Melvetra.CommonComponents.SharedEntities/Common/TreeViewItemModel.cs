/*
 * Models a node of a checkable tree holding a caption, a payload object and child nodes, with a
 * tri-state IsChecked where a definite value flows down to children and null marks selectable
 * children that disagree. Calling Initialize on the root after filling Children sets the Parent
 * links that upward updates need, and GetCheckedObjects then collects payloads of a given type.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class TreeViewItemModel : BaseModel
    {
        public TreeViewItemModel(string text, object obj = null, bool canSelect = true, bool updateChecks = true)
        {
            Text = text;
            Object = obj;
            CanSelect = canSelect;
            UpdateChecks = updateChecks;
            Children = new List<TreeViewItemModel>();
        }

        public void Initialize()
        {
            foreach (var child in Children)
            {
                child.Parent = this;
                child.Initialize();
            }
        }

        public List<TreeViewItemModel> Children { get; set; }

        public string Text { get; private set; }

        public object Object { get; private set; }

        public bool CanSelect { get; private set; }
        
        public bool UpdateChecks { get; private set; }
        
        private bool m_IsExpanded;
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                m_IsExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        #region Checked

        public TreeViewItemModel Parent;
        private bool? _isChecked = false;

        public bool? IsChecked
        {
            get { return _isChecked; }
            set { this.SetIsChecked(value, this.UpdateChecks, this.UpdateChecks); }
        }

        /// <summary>
        /// Returns early for non-selectable nodes and for unchanged values, which also ends the
        /// recursion. Children get the new value with updateParent false, so they do not each
        /// recompute this node, and the notification is raised only after children and parent are
        /// updated.
        /// </summary>
        void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (!CanSelect)
                return;

            if (value == _isChecked) { return; }

            _isChecked = value;

            if (updateChildren && _isChecked.HasValue)
                this.Children.ForEach(c => c.SetIsChecked(_isChecked, this.UpdateChecks, false));

            if (updateParent && Parent != null)
                Parent.VerifyCheckState();

            this.OnPropertyChanged("IsChecked");
        }

        /// <summary>
        /// For example, selectable children true and true give true, while true and false give
        /// null; with no selectable children the state stays null. The result is applied without
        /// updating children, so their mixed values are kept, and it moves further up only if
        /// UpdateChecks is set.
        /// </summary>
        void VerifyCheckState()
        {
            bool? state = null;
            var children = this.Children.Where(x => x.CanSelect).ToList();
            for (int i = 0; i < children.Count; ++i)
            {
                bool? current = children[i].IsChecked;
                if (i == 0)
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            this.SetIsChecked(state, false, this.UpdateChecks);
        }

        /// <summary>
        /// Pre-order walk that visits every child whatever this node's state, so a checked child
        /// under an unchecked parent is still collected; a null Object never passes the is T test.
        /// </summary>
        public List<T> GetCheckedObjects<T>(bool includePartiallySelected=false)
        {
            var objects = new List<T>();
            if (this.IsChecked == true || (includePartiallySelected && this.IsChecked == null))
            {
                if (this.Object is T)
                    objects.Add((T)this.Object);
            }

            foreach (var child in this.Children)
                objects.AddRange(child.GetCheckedObjects<T>(includePartiallySelected));

            return objects;
        }

        public object GetObject<T>()
        {
            if (this.Object is T)
                return (T)this.Object;
            else
                return null;
        }

        #endregion
    }
}
