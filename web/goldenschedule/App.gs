<?xml version="1.0" encoding="utf-8"?>
<!-- Additional event fields of the schedule (GoldenScheduleSettings.AdditionalFields): none. -->
<GoldenSchedule>
	<Fields />
</GoldenSchedule>
