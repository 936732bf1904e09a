/*
 * Gives a XAML control two routed events, one per team, that signal a score change. Callers
 * subscribe through the CLR event wrappers and fire the events with RaiseTeamChangeScoreEvent.
 */
using System.Windows;
using System.Windows.Controls;
using ScoreboardRENNOBEXStats.Models;

namespace ScoreboardRENNOBEXStats.Views.UserControls;

public partial class Informer
{
    /// <summary>
    /// Uses tunnel routing, so handlers on ancestor elements run before the Informer's own
    /// handlers.
    /// </summary>
    public static readonly RoutedEvent Team1ChangeScoreEvent =
        EventManager.RegisterRoutedEvent("Team1ChangeScore", RoutingStrategy.Tunnel, typeof(RoutedEventHandler),
            typeof(Informer));

    public static readonly RoutedEvent Team2ChangeScoreEvent =
        EventManager.RegisterRoutedEvent("Team2ChangeScore", RoutingStrategy.Tunnel, typeof(RoutedEventHandler),
            typeof(Informer));

    public Informer()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The add and remove accessors store handlers in the element's routed-handler table rather
    /// than in a delegate field.
    /// </summary>
    public event RoutedEventHandler Team1ChangeScore
    {
        add => AddHandler(Team1ChangeScoreEvent, value);
        remove => RemoveHandler(Team1ChangeScoreEvent, value);
    }

    public event RoutedEventHandler Team2ChangeScore
    {
        add => AddHandler(Team2ChangeScoreEvent, value);
        remove => RemoveHandler(Team2ChangeScoreEvent, value);
    }

    /// <summary>
    /// Only 1 selects team 1, so 2, 0 or 5 all raise Team2ChangeScore.
    /// </summary>
    public void RaiseTeamChangeScoreEvent(byte teamNumber)
    {
        RaiseEvent(new RoutedEventArgs(teamNumber == 1 ? Team1ChangeScoreEvent : Team2ChangeScoreEvent));
    }
}
