using Xunit;

// Many test classes, and App's start in others, set the static TranslationService.LanguageCode, which rebuilds one
// static dictionary; run in parallel, two rebuilds collide. The classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
