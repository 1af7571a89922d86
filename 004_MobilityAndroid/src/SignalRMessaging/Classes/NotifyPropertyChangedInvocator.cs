namespace SignalRMessaging.Classes
{
    using System;

    // Marks a method that raises PropertyChanged (as [NotifyPropertyChangedInvocator] on OnPropertyChanged).
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
