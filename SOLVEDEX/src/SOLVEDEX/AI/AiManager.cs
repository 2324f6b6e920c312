using System.Collections;
using System.Linq;
using SOLVEDEX.BT;

namespace SOLVEDEX.AI
{
    // Builds what the bots need: navigation graphs of the level, difficulty by rank and a behaviour tree per game mode.
    public class AiManager
    {
        private readonly PBConfig.BotsConfig _botsConfig;

        public NavGraph CommonNavGraph { get; private set; }
        public NavGraph BombNavGraph { get; private set; }
        public JumpDatabase CommonJumpDatabase { get; private set; }
        public JumpDatabase BombJumpDatabase { get; private set; }

        public AiManager(IDictionary botsConfigs)
        {
            _botsConfig = botsConfigs == null ? null : botsConfigs.Values.OfType<PBConfig.BotsConfig>().FirstOrDefault();
        }

        public void BuildGraphs(TileMap tileMap)
        {
            if (CommonJumpDatabase == null)
            {
                CommonJumpDatabase = new JumpDatabase("jumpDataBase.jdb");
                CommonJumpDatabase.LoadAll();
                BombJumpDatabase = new JumpDatabase("bombJumpDataBase.jdb");
                BombJumpDatabase.LoadAll();
            }
            CommonNavGraph = NavGraph.BuildGraph(tileMap, CommonJumpDatabase);
            BombNavGraph = NavGraph.BuildGraph(tileMap, BombJumpDatabase);
        }

        // RankDifficultyThresholds: the first rank of Easy, Medium, Hard and Ultimate
        public PBConfig.BotDifficultyConfig GetDifficultyConfig(int rank, GameMode gameMode)
        {
            if (_botsConfig == null)
            {
                return DefaultDifficulty;
            }
            var levels = new[]
            {
                _botsConfig.NoobBotDifficultyConfig, _botsConfig.EasyBotDifficultyConfig, _botsConfig.MediumBotDifficultyConfig,
                _botsConfig.HardBotDifficultyConfig, _botsConfig.UltimateBotDifficultyConfig
            };
            var thresholds = _botsConfig.RankDifficultyThresholds ?? new int[0];
            var level = thresholds.Count(threshold => rank >= threshold);
            return levels[System.Math.Min(level, levels.Length - 1)] ?? DefaultDifficulty;
        }

        private static readonly PBConfig.BotDifficultyConfig DefaultDifficulty = new PBConfig.BotDifficultyConfig
        {
            AttackPrecision = 0.5, AttackJumpChance = 0.5, AgressiveAttackRangeX = 3, AgressiveAttackRangeY = 2,
            PassiveAttackRangeX = 2, PassiveAttackRangeY = 1, EvadeRangeX = 2, EvadeRangeY = 2, EvadeJumpChance = 0.3,
            ScaredBraveCheckTime = 3, ChanceToGetScared = 0.3, ChanceToGetBrave = 0.6, NumberOfAlivePlayersToBeAgressive = 2
        };

        public Behaviour BuildBehaviourTree(SmartBot bot, GameMode gameMode)
        {
            var root = new RootComposite();
            switch (gameMode)
            {
                case GameMode.HotPotato:
                    root.AddChild(Select(
                        Sequence(new HasBombConditionBehaviour(), new FindTargetActionBehaviour(), new WalkToTargetActionBehaviour()),
                        Sequence(new HasBombConditionBehaviour(), new HasTargetConditionBehaviour(), new WalkToTargetActionBehaviour()),
                        Sequence(new FindBombTargetActionBehaviour(), new EvadeActionBehaviour()),
                        Sequence(new FindBombTargetActionBehaviour(), new WalkFromTargetActionBehaviour()),
                        new WalkActionBehaviour()));
                    break;
                case GameMode.TeamCaptureTheFlag:
                    root.AddChild(Select(
                        Sequence(new HasFlagConditionBehaviour(), new WalkToOwnBaseActionBehaviour()),
                        Sequence(new EnemyHasFlagConditionBehaviour(), new SetThiefAsTargetActionBehaviour(), new WalkToTargetActionBehaviour()),
                        Sequence(new OwnFlagOnGroundConditionBehaviour(), new WalkToOwnFlagActionBehaviour()),
                        Sequence(new IsDefenderConditionBehaviour(), Select(
                            Sequence(new CtfFindTargetActionBehaviour(), new WalkToTargetActionBehaviour()),
                            new WalkToOwnBaseActionBehaviour())),
                        new WalkToEnemyFlagActionBehaviour()));
                    break;
                default:
                    var brave = Select(
                        Sequence(new HasTargetConditionBehaviour(), new TargetOnBlindSpotConditionBehaviour(), new WalkToTargetFloorActionBehaviour()),
                        Sequence(new FindTargetActionBehaviour(), new WalkToTargetActionBehaviour()),
                        Sequence(new HasTargetConditionBehaviour(), new WalkToTargetActionBehaviour()),
                        new WalkActionBehaviour());
                    var scared = Select(
                        new EvadeActionBehaviour(),
                        Sequence(new FindTargetActionBehaviour(), new WalkFromTargetActionBehaviour()),
                        new WalkFromEveryoneActionBehaviour());
                    var braveScared = new BraveScaredRandomSwitch();
                    braveScared.AddChild(brave);
                    braveScared.AddChild(scared);
                    root.AddChild(braveScared);
                    root.AddChild(new StandJumpActionBehaviour());
                    break;
            }
            return root;
        }

        private static Composite Select(params Behaviour[] children)
        {
            return Add(new Selector(), children);
        }

        private static Composite Sequence(params Behaviour[] children)
        {
            return Add(new Sequence(), children);
        }

        private static Composite Add(Composite composite, Behaviour[] children)
        {
            foreach (var child in children)
            {
                composite.AddChild(child);
            }
            return composite;
        }
    }
}
