// Stand-in for System.Windows.Interactivity (Blend SDK), which no package registry here serves.
// A small working replacement of what the project calls: Behavior<T> (AssociatedObject,
// OnAttached, OnDetaching) and Interaction.GetBehaviors, whose collection attaches each behaviour
// added to it (also from XAML: <i:Interaction.Behaviors>) to the element that owns it.
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace System.Windows.Interactivity
{
    public abstract class Behavior : DependencyObject
    {
        private readonly Type m_AssociatedType;

        protected Behavior(Type associatedType)
        {
            m_AssociatedType = associatedType;
        }

        protected DependencyObject AssociatedObjectBase { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObjectBase)
                return;
            if (AssociatedObjectBase != null)
                throw new InvalidOperationException("The behavior is already attached to another element.");
            if (dependencyObject != null && !m_AssociatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException("The behavior cannot be attached to a " + dependencyObject.GetType().Name + ".");
            AssociatedObjectBase = dependencyObject;
            if (dependencyObject != null)
                OnAttached();
        }

        public void Detach()
        {
            if (AssociatedObjectBase == null)
                return;
            OnDetaching();
            AssociatedObjectBase = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T)) { }

        protected T AssociatedObject
        {
            get { return (T)AssociatedObjectBase; }
        }
    }

    public sealed class BehaviorCollection : ObservableCollection<Behavior>
    {
        internal BehaviorCollection(DependencyObject owner)
        {
            Owner = owner;
        }

        internal DependencyObject Owner { get; private set; }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (Behavior b in e.OldItems) b.Detach();
            if (e.NewItems != null)
                foreach (Behavior b in e.NewItems) b.Attach(Owner);
            base.OnCollectionChanged(e);
        }

        protected override void ClearItems()
        {
            foreach (Behavior b in this) b.Detach();
            base.ClearItems();
        }
    }

    /// <summary>
    /// Only behaviours are offered: unlike the Blend SDK's Interaction, there is no GetTriggers and
    /// there are no trigger or action types.
    /// </summary>
    public static class Interaction
    {
        // Registered under another name so XAML always goes through GetBehaviors and adds to the
        // collection it returns.
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new FrameworkPropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}
