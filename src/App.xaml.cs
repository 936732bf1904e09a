/*
 * Starts the program: configures log4net, quits at once if the licence check fails, and restores
 * the Game from game.xml in the base directory. It then refills the Game's logo and banner lists
 * from the Logos and Banners folders, shows the operator and graphics windows over one shared
 * MainViewModel, and starts the scoreboard listener. On exit the listener is stopped before the
 * Game is written back to game.xml.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using log4net.Config;
using ScoreboardRENNOBEXStats.Models;
using ScoreboardRENNOBEXStats.Services;
using ScoreboardRENNOBEXStats.ViewModels;
using ScoreboardRENNOBEXStats.Views.Windows;

namespace ScoreboardRENNOBEXStats;

public partial class App
{
    private static readonly string GameFile = Path.Combine(AppContext.BaseDirectory, "game.xml");
    private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif" };

    private Game _game;
    private ScoreboardService _scoreboardService;

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        XmlConfigurator.Configure(new FileInfo(Path.Combine(AppContext.BaseDirectory, "log4net.config")));

        // On a failed check, _game and _scoreboardService stay null, so OnExit neither stops a
        // listener nor overwrites game.xml.
        if (!new LicenseService().IsValid())
        {
            MessageBox.Show("The licence check failed: the program will close.", "Scoreboard");
            Shutdown();
            return;
        }

        _game = LoadGame();
        // Logos and banners are read from the folders on every start and replace whatever lists
        // the saved file held.
        _game.TeamLogos = new ObservableCollection<string>(ImageFiles("Logos"));
        _game.Banners = new ObservableCollection<Banner>(ImageFiles("Banners").Select(f => new Banner { Photo = f }));

        var viewModel = new MainViewModel(_game);
        MainWindow = new MainWindow { DataContext = viewModel };
        new GraphicsWindow(viewModel).Show();
        MainWindow.Show();

        _scoreboardService = new ScoreboardService(_game);
        _scoreboardService.Start();
    }

    protected override void OnExit(ExitEventArgs e)
    {
        _scoreboardService?.Stop();
        if (_game != null)
        {
            using var stream = File.Create(GameFile);
            new XmlSerializer(typeof(Game)).Serialize(stream, _game);
        }

        base.OnExit(e);
    }

    private static Game LoadGame()
    {
        // A missing file gives an empty Game, while a file that doesn't deserialize throws here,
        // during startup.
        if (!File.Exists(GameFile))
            return new Game();

        using var stream = File.OpenRead(GameFile);
        return (Game) new XmlSerializer(typeof(Game)).Deserialize(stream);
    }

    private static IEnumerable<string> ImageFiles(string folder)
    {
        var path = Path.Combine(AppContext.BaseDirectory, folder);
        return Directory.Exists(path)
            ? Directory.GetFiles(path).Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
            : Enumerable.Empty<string>();
    }
}
