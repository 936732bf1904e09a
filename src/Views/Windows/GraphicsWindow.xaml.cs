using ScoreboardRENNOBEXStats.Models;
using ScoreboardRENNOBEXStats.ViewModels;

namespace ScoreboardRENNOBEXStats.Views.Windows;

/// <summary>
/// The graphics output: the Informer always, and the overlay that MainViewModel.Graphics names.
/// </summary>
public partial class GraphicsWindow
{
    public GraphicsWindow(MainViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
        viewModel.Game.Team1.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(Team.Score)) Informer.RaiseTeamChangeScoreEvent(1);
        };
        viewModel.Game.Team2.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(Team.Score)) Informer.RaiseTeamChangeScoreEvent(2);
        };
    }
}
