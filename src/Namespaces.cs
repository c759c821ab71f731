namespace GoTuneAdventure.Analytics
{
}

namespace Star.Core
{
}
