/*
 * Lists the six icons a notification can carry, Bell through Star.
 */
namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell, Clock, Event, Heart, Message, Star
    }
}
